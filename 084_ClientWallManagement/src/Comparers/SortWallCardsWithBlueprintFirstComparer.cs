/*
 * Orders wall card view models so cards whose IsNoneBlueprintWall is false come first, then
 * alphabetically by wall name.
 */
using System;
using System.Collections;
using Client.WallManagement.ViewModels;

namespace Client.WallManagement.Comparers
{
    internal sealed class SortWallCardsWithBlueprintFirstComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            if (x is IWallInformationCardViewModel leftModel && y is IWallInformationCardViewModel rightModel)
            {
                if (leftModel.IsNoneBlueprintWall != rightModel.IsNoneBlueprintWall)
                {
                    // Example: if x is false and y is true, the result is -1, so x sorts before y.
                    return leftModel.IsNoneBlueprintWall ? 1 : -1;
                }

                // string.Compare is culture-sensitive and ranks a null name before any other name.
                return string.Compare(leftModel.WallName, rightModel.WallName);
            }
            // Any argument that is not a card, null included, throws instead of being ordered.
            throw new ArgumentException("Only able to sort WallInformationCardViewModels");
        }
    }
}
