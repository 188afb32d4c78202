/*
 * Orders wall view models so the default blueprint wall comes before all others, and the rest
 * follow by wall name.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using DesktopServer.ServerOverview.ViewModels;

namespace DesktopServer.Comparers
{
    internal sealed class SortWallsWithBlueprintFirstComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            if (x is IWallViewModel xWallViewModel)
            {
                if (y is IWallViewModel yWallViewModel)
                {
                    // A wall counts as the blueprint when its configured id equals
                    // GuidGenerator.DefaultBlueprintWallId.
                    bool xIsBlueprint = xWallViewModel.Wall.WallConfig.WallId == global::Core.Utility.GuidGenerator.DefaultBlueprintWallId;
                    bool yIsBlueprint = yWallViewModel.Wall.WallConfig.WallId == global::Core.Utility.GuidGenerator.DefaultBlueprintWallId;

                    if (xIsBlueprint != yIsBlueprint)
                    {
                        // E.g. a blueprint x compared with an ordinary wall "A" returns -1, so the
                        // blueprint sorts first whatever its name.
                        return xIsBlueprint ? -1 : 1;
                    }

                    // Two blueprints or two ordinary walls fall back to a culture-sensitive name
                    // comparison, in which a null name sorts before any text.
                    return string.Compare(xWallViewModel.WallName, yWallViewModel.WallName);
                }
            }

            // Reached when either argument is not an IWallViewModel, including null.
            throw new ArgumentException("Only able to sort " + nameof(IWallViewModel) + "s");
        }
    }
}
