/*
 * Fits open display windows onto the cells of a wall template and moves them there.
 * FindWindowToCellMapping pairs windows with cells in three stages: first by the cell names of
 * anchored windows, then by rounds of overlap matching through the placement algorithm, then by
 * nearest corner. RepositionWindow applies one pair by copying the cell's bounds onto the region
 * and its window. FindBestTemplateCell picks a cell for a single area in the same way, while a
 * blank template instead unanchors open windows.
 */
using System;
using System.Drawing;
using System.Linq;
using Core.Utility;
using Server.Domain.Models;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.Operations.Template
{
    public class WallTemplateWindowPositioning : IWallTemplateWindowPositioning
    {
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly IWindowPlacementAlgorithm windowPlacement;

        public WallTemplateWindowPositioning(IDisplayWindowRepository displayWindowRepository, IWindowPlacementAlgorithm windowPlacement)
        {
            this.displayWindowRepository = displayWindowRepository;
            this.windowPlacement = windowPlacement;
        }

        public bool RemoveDesktopTemplate(Server.Domain.Models.Templates.Template template)
        {
            // For a blank template, open windows are unanchored and true is returned; any other
            // template leaves the repository untouched and returns false.
            if (template.IsBlank)
            {
                this.displayWindowRepository.UnanchorOpenWindows();
                return true;
            }

            return false;
        }
        public void RepositionWindow(IDisplayRegion region, IPositionalTemplateCell positionCell)
        {

            // The region takes the cell's bounds even when no window is found for it below.
            region.WindowRect.Width = positionCell.WindowRect.Width;
            region.WindowRect.Height = positionCell.WindowRect.Height;
            region.WindowRect.X = positionCell.WindowRect.X;
            region.WindowRect.Y = positionCell.WindowRect.Y;

            var window = this.displayWindowRepository.GetWindowByRegion(region);
            if (window == null)
            {
                return;
            }

            // Position and size come from the region rect just updated, so the window lands on the
            // cell's bounds.
            window.SetPosition(region.WindowRect.Location);
            window.SetSize(region.WindowRect.Size);
            window.UpdateTemplateInfo(positionCell);
        }

        public System.Collections.Generic.Dictionary<IDisplayWindow, IPositionalTemplateCell> FindWindowToCellMapping(System.Collections.Generic.IReadOnlyList<IDisplayWindow> displayWindows, System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> positionalTemplateCells)
        {
            var windowCellMapping = new System.Collections.Generic.Dictionary<IDisplayWindow, IPositionalTemplateCell>();

            // This is the fast path. When every window is anchored to a named cell that exists in
            // the list, windows map to their cells by name with no geometry. An empty window list
            // also takes this path and yields an empty map.
            if (displayWindows.All(x => x.Region.IsAnchored
                                        && !string.IsNullOrWhiteSpace(x.Region.TemplateCellName)
                                        && positionalTemplateCells.Any(y => y.TemplateCellName == x.Region.TemplateCellName)))
            {
                foreach (var displayWindow in displayWindows)
                {
                    var templateCell = positionalTemplateCells.FirstOrDefault(x => x.TemplateCellName == displayWindow.Region.TemplateCellName);   
                    windowCellMapping.Add(displayWindow, templateCell);
                }

                return windowCellMapping;
            }
            
            var availablePositionalTemplateCells = positionalTemplateCells.ToList();
            var availableDisplayWindows = displayWindows.ToList();
            const int maximalRetryCount = 4;
            var retries = 0;
            // Each round matches each still-free window to the free cell it overlaps most, and
            // keeps only the best-overlapping window for each contested cell. Matched pairs are
            // then removed, so windows that lost a cell can try other free cells in the next
            // round. At most four rounds run.
            while(retries < maximalRetryCount)
            {
                retries += 1;
                var desktopTemplateAlgorithmResults = this.windowPlacement.FindCellWhichBestIntersects(positionalTemplateCells, displayWindows, availablePositionalTemplateCells, availableDisplayWindows);
                this.windowPlacement.DeterminePassesBestIntersection(desktopTemplateAlgorithmResults, availablePositionalTemplateCells);
                var newWindowCellMapping = this.windowPlacement.GenerateMatchList(desktopTemplateAlgorithmResults);

                if (!newWindowCellMapping.Any())
                {
                    break; // no window cell matching found
                }

                foreach (var newWindowCellMapItem in newWindowCellMapping)
                {
                    windowCellMapping.Add(newWindowCellMapItem.Key, newWindowCellMapItem.Value);
                    availablePositionalTemplateCells.Remove(newWindowCellMapItem.Value);
                    availableDisplayWindows.Remove(newWindowCellMapItem.Key);
                }

                if (!availablePositionalTemplateCells.Any() || !availableDisplayWindows.Any())
                {
                    break; // All display windows has interseting template cell or no template cell remaining
                }
            }

            if (availablePositionalTemplateCells.Any() && availableDisplayWindows.Any())
            {
                // some display windows is missing a interseting template cell. Try second matching algo.
                var newWindowCellMappings = this.windowPlacement.SecondMatchingAlgorithm(positionalTemplateCells, displayWindows, availablePositionalTemplateCells, availableDisplayWindows);
                foreach (var windowCell in newWindowCellMappings)
                {
                    windowCellMapping.Add(windowCell.Key, windowCell.Value);
                }
            }

            return windowCellMapping;
        }

        public string FindBestTemplateCell(Rectangle windowArea, System.Collections.Generic.IReadOnlyList<IPositionalTemplateCell> availablePositionalTemplateCells)
        {
            // The free cell list serves both as the candidates and as the availability filter, so
            // every listed cell is eligible; the overlap percentage is discarded.
            var bestCell = this.windowPlacement.BestIntersectTemplateCell(availablePositionalTemplateCells, availablePositionalTemplateCells, new NordeviaRect(windowArea), out var _);
            if (bestCell != null)
            {
                return bestCell.TemplateCellName;
            }

            var bestDistance = double.MaxValue;
            IPositionalTemplateCell closestCell = null;

            // When the area overlaps no cell, the fallback picks the nearest cell by top-left
            // corner distance. For example, an area at (0,0) and a cell at (30,40) are 50 apart.
            // Ties keep the earlier cell, and an empty list returns null.
            foreach (var availableTemplateCell in availablePositionalTemplateCells)
            {
                var currentDistance = Math.Sqrt(Math.Pow(windowArea.Y - availableTemplateCell.WindowRect.Y, 2) + Math.Pow(windowArea.X - availableTemplateCell.WindowRect.X, 2));
                if (currentDistance < bestDistance)
                {
                    bestDistance = currentDistance;
                    closestCell = availableTemplateCell;
                }
            }
            
            return closestCell?.TemplateCellName;
        }
    }
}
