/*
 * Implements the geometric matching between display windows and template cells. In one round,
 * FindCellWhichBestIntersects gives each free window its most-overlapped free cell.
 * DeterminePassesBestIntersection then flags, for each cell, the window with the largest overlap,
 * and GenerateMatchList collects the flagged pairs. SecondMatchingAlgorithm pairs leftover cells
 * with leftover windows by corner distance, and BestIntersectTemplateCell also serves single-area
 * lookups.
 */
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.Operations.Template
{
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Models;

    public class WindowPlacementAlgorithm : IWindowPlacementAlgorithm
    {
        public List<DesktopTemplateAlgorithmResult> FindCellWhichBestIntersects(
            System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> targetPositionalTemplateCells, System.Collections.Generic.IEnumerable<IDisplayWindow> displayWindows, System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> availableTemplateCells,
            System.Collections.Generic.IReadOnlyList<IDisplayWindow> availableDisplayWindows)
        {
            // Holds one result for each still-available window that overlaps some free cell,
            // carrying that cell and the overlap percentage.
            var desktopTemplateAlgorithmResults = new List<DesktopTemplateAlgorithmResult>();

            foreach (var displayWindow in displayWindows)
            {
                if (availableDisplayWindows.All(x => x != displayWindow))
                {
                    //This window already has a templateCell that it intersects
                    continue;
                }

                var bestTemplateCell = this.BestIntersectTemplateCell(targetPositionalTemplateCells, availableTemplateCells, displayWindow.Region.WindowRect, out var intersectionWindowPercentage);

                // Windows that overlap no free cell get no result and stay unmatched this round.
                if (bestTemplateCell != null)
                {
                    desktopTemplateAlgorithmResults.Add(new DesktopTemplateAlgorithmResult
                    {
                        IntersectionWindowPercentage = intersectionWindowPercentage,
                        TargetTemplateCell = bestTemplateCell,
                        DisplayWindow = displayWindow
                    });
                }
            }

            return desktopTemplateAlgorithmResults;
        }

        public IPositionalTemplateCell BestIntersectTemplateCell(System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> targetPositionalTemplateCells, System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> availableTemplateCells, NordeviaRect windowArea, out double largestIntersection)
        {
            IPositionalTemplateCell targetTemplateCell = null;
            largestIntersection = 0d;

            foreach (var targetPositionalTemplateCell in targetPositionalTemplateCells)
            {
                if (availableTemplateCells.All(x => x != targetPositionalTemplateCell))
                {
                    //This templatecell is already in use
                    continue;
                }

                
                var newTemplateCellRect = targetPositionalTemplateCell.WindowRect;
                var windowRect = windowArea;

                // Cells not touching the window are skipped, so the result is null when nothing
                // free overlaps it.
                if (!windowRect.IntersectsWith(newTemplateCellRect))
                {
                    continue;
                }

                var intersectingArea = NordeviaRect.Intersect(windowRect, newTemplateCellRect).Area;
                // Overlap is measured against the window's area, not the cell's: a 100x100 window
                // overlapping a cell across 50x100 scores 5000 / 10000 * 100 = 50.
                var localIntersectionPercentage = intersectingArea / windowRect.Area * 100;
                // The strict comparison keeps the first cell in target order on a tie, and a zero
                // overlap never replaces the initial null.
                if (!(localIntersectionPercentage > largestIntersection))
                {
                    continue;
                }

                largestIntersection = localIntersectionPercentage;
                targetTemplateCell = targetPositionalTemplateCell;
            }

            return targetTemplateCell;
        }

        public void DeterminePassesBestIntersection(List<DesktopTemplateAlgorithmResult> desktopTemplateAlgorithmResults, System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> availableTemplateCells)
        {
            // Several windows may target the same free cell, and only one of them wins it.
            foreach (var templateCell in availableTemplateCells)
            {
                var potentialResults = desktopTemplateAlgorithmResults.Where(x => x.TargetTemplateCell == templateCell).ToList();
                if (!potentialResults.Any())
                {
                    continue;
                }

                IDisplayWindow bestDisplayWindow = null;
                double bestIntersectPercentage = 0;
                foreach (var desktopTemplateAlgorithmResult in potentialResults)
                {
                    // The strict comparison makes the first result with the highest percentage win
                    // ties.
                    if (desktopTemplateAlgorithmResult.IntersectionWindowPercentage <= bestIntersectPercentage)
                    {
                        continue;
                    }

                    bestDisplayWindow = desktopTemplateAlgorithmResult.DisplayWindow;
                    bestIntersectPercentage = desktopTemplateAlgorithmResult.IntersectionWindowPercentage;
                }

                
                // The winning result is looked up by its window; FindCellWhichBestIntersects adds
                // one result per window it visits.
                var bestPotentialResult = desktopTemplateAlgorithmResults.First(x => x.DisplayWindow == bestDisplayWindow);
                 bestPotentialResult.IsBestCellMatch = true;
            }
        }

        public Dictionary<IDisplayWindow, IPositionalTemplateCell> GenerateMatchList(List<DesktopTemplateAlgorithmResult> desktopTemplateAlgorithmResults)
        {
            var windowCellMatch = new Dictionary<IDisplayWindow, IPositionalTemplateCell>();
            // Only flagged results become pairs, so windows that lost their cell stay out of the
            // map and remain available for the caller's next round.
            var bestCells = desktopTemplateAlgorithmResults.Where(d => d.IsBestCellMatch).ToList();

            foreach (var desktopTemplateAlgorithmResult in bestCells)
            {
                windowCellMatch.Add(desktopTemplateAlgorithmResult.DisplayWindow, desktopTemplateAlgorithmResult.TargetTemplateCell);
            }

            return windowCellMatch;
        }

        public Dictionary<IDisplayWindow, IPositionalTemplateCell> SecondMatchingAlgorithm(System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> targetPositionalTemplateCells, System.Collections.Generic.IEnumerable<IDisplayWindow> displayWindows, System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> availableTemplateCells,
            System.Collections.Generic.IReadOnlyList<IDisplayWindow> availableDisplayWindows)
        {
            // Intersect keeps only the available windows, in the order of displayWindows and
            // without duplicates.
            var intersectedDisplayWindows = displayWindows.Intersect(availableDisplayWindows).ToList();
            var windowCellMatch = new Dictionary<IDisplayWindow, IPositionalTemplateCell>();

            // Matching is greedy: each free cell, in list order, takes the nearest not-yet-matched
            // window by top-left corner distance, so earlier cells get first pick.
            foreach (var templateCell in availableTemplateCells)
            {
                var minimalDistance = double.MaxValue;
                IDisplayWindow bestDisplayWindow = null;

                foreach (var intersectedDisplayWindow in intersectedDisplayWindows)
                {
                    if (windowCellMatch.ContainsKey(intersectedDisplayWindow))
                    {
                        continue;
                    }

                    // For example, a window corner at (10,10) and a cell corner at (13,14) give
                    // sqrt(9+16) = 5; window sizes play no part.
                    var currentDistance = System.Math.Sqrt(System.Math.Pow(intersectedDisplayWindow.Region.WindowRect.Y - templateCell.WindowRect.Y, 2) + System.Math.Pow(intersectedDisplayWindow.Region.WindowRect.X - templateCell.WindowRect.X, 2));
                    if (currentDistance < minimalDistance)
                    {
                        minimalDistance = currentDistance;
                        bestDisplayWindow = intersectedDisplayWindow;
                    }
                }

                if (bestDisplayWindow == null)
                {
                    break; // available DisplayWindows does not have endough DisplayWindows. 
                }

                windowCellMatch.Add(bestDisplayWindow, templateCell);
            }

            // Windows left over when the cells run out are absent from the map.
            return windowCellMatch;
        }
    }
}
