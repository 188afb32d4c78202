namespace Client.Shell.ConnectionTab.Comparers
{
    using System;
    using System.Collections;
    using Client.Core.Interface.Models;

    /// <summary>
    /// <see cref="WallsComparer"/> This is used to sort the walls so the blueprint wall will always appear at the top of the list
    /// </summary>
    public class WallsComparer : IComparer
    {
        /// <summary>
        /// Compares the details of 2 walls to see which order they should appear in
        /// </summary>
        /// <param name="x">The first wall to be sorted</param>
        /// <param name="y">The second wall to be sorted</param>
        /// <returns>The sort type</returns>
        public int Compare(object x, object y)
        {
            if (x is WallInformation wallOneInformation && y is WallInformation wallTwoInformation)
            {
                if (wallOneInformation.IsBlueprintwall)
                {
                    return wallTwoInformation.IsBlueprintwall
                        ? string.Compare(wallOneInformation.WallName, wallTwoInformation.WallName, StringComparison.CurrentCulture)
                        : -1;
                }

                if (!wallTwoInformation.IsBlueprintwall)
                {
                    return string.Compare(wallOneInformation.WallName, wallTwoInformation.WallName, StringComparison.CurrentCulture);
                }

                return 1;
            }

            return 1;
        }
    }
}
