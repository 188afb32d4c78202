/*
 * Applies wall templates to the open display windows and moves windows between template cells.
 * Every way of setting a template goes through SetWallTemplate. It first reports a layout change
 * if the template differs from the active one. It then makes the template active, maps each window
 * to a cell through the positioning service, and anchors and repositions the mapped windows.
 * Finally it tells clients which template is now set. Cell lookups by name use the active template
 * held by activeDesktopTemplateService, so they reflect the template that was set most recently.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Template;
using Server.WebAPI.InternalInterface.Services;
using Shared.Templates.Exceptions;
using IWallTemplateRepository = Server.Core.Interface.Repositories.IWallTemplateRepository;
using TemplateModel = Server.Domain.Models.Templates.Template;

namespace Server.Service.WallController.Operations
{
    public class WallTemplateOperations : IWallTemplateOperations
    {
        private readonly IActiveDesktopTemplateService activeDesktopTemplateService;
        private readonly ICallbackHubService callbackHubService;
        private readonly ICurrentLayoutService currentLayoutService;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly IWallTemplateWindowPositioning wallTemplateWindowPositioning;
        private readonly IWallTemplateRepository wallTemplateRepository;

        public WallTemplateOperations(
            IActiveDesktopTemplateService activeDesktopTemplateService,
            ICallbackHubService callbackHubService,
            ICurrentLayoutService currentLayoutService,
            IDisplayWindowRepository displayWindowRepository,
            IWallTemplateWindowPositioning wallTemplateWindowPositioning,
            IWallTemplateRepository wallTemplateRepository)
        {
            this.activeDesktopTemplateService = activeDesktopTemplateService;
            this.callbackHubService = callbackHubService;
            this.currentLayoutService = currentLayoutService;
            this.displayWindowRepository = displayWindowRepository;
            this.wallTemplateWindowPositioning = wallTemplateWindowPositioning;
            this.wallTemplateRepository = wallTemplateRepository;
        }

        public TemplateModel GetTemplate()
        {
            return this.activeDesktopTemplateService.ActiveDesktopTemplate;
        }

        public async Task SetTemplateAsync(TemplateModel template)
        {
            await this.SetWallTemplate(template);
        }

        public async Task SetTemplateAsync(Guid templateId)
        {
            // Takes the first template with a matching Id and throws TemplateNotFoundException if
            // there is none.
            var template = this.wallTemplateRepository.Templates.FirstOrDefault(t => t.Id.Equals(templateId));

            if (template is null)
            {
                throw new TemplateNotFoundException(templateId);
            }

            await this.SetWallTemplate(template);
        }

        public async Task ClearTemplateAsync()
        {
            // Clearing follows the same path as setting, so a layout change is reported only when
            // the active template was not already Blank.
            await this.SetWallTemplate(TemplateModel.Blank);
        }

        public IPositionalTemplateCell GetTemplateCellForCellName(string sectionName)
        {
            return this.activeDesktopTemplateService.GetPositionalTemplateCellForTemplateCellName(sectionName);
        }

        /// <summary>
        /// Does nothing when the cell name is null or whitespace, or when the active template has
        /// no cell with that name. Only a null region throws.
        /// </summary>
        public void UpdateRegionPosition(IDisplayRegion region, string templateCellName)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));

            if (string.IsNullOrWhiteSpace(templateCellName))
            {
                return;
            }

            var desiredCell = this.activeDesktopTemplateService.GetPositionalTemplateCellForTemplateCellName(templateCellName);

            if (desiredCell is null)
            {
                return;
            }

            wallTemplateWindowPositioning.RepositionWindow(region, desiredCell);
        }

        /// <summary>
        /// Moves a region into the named cell. If another window already holds that cell, the two
        /// windows swap rectangles. Example: window A is in "Left" and window B is in "Right".
        /// SwitchTemplateCells(A, "Right") moves A to B's current rectangle and B to A's old
        /// rectangle.
        /// </summary>
        public void SwitchTemplateCells(IDisplayRegion region, string newAreaName)
        {
            var windows = this.displayWindowRepository.DisplayWindows;
            // This is captured before the region moves, so the displaced window receives the
            // region's original position.
            var currentCell = CreatePositionalTemplateCellFromRegion(region);

            // If newAreaName is already the region's own cell, the region matches itself and is
            // repositioned onto its own rectangle.
            var windowOccupyingNewCell = windows.FirstOrDefault(x => x.Region.TemplateCellName == newAreaName);

            IPositionalTemplateCell newCell;
            if (windowOccupyingNewCell is null)
            {
                newCell = this.activeDesktopTemplateService.GetPositionalTemplateCellForTemplateCellName(newAreaName);
            }
            else
            {
                // The target comes from the occupying window's actual WindowRect, not from the
                // template's definition of the cell.
                newCell = CreatePositionalTemplateCellFromRegion(windowOccupyingNewCell.Region);
            }

            // Returns with nothing changed only when no window occupies the cell and the active
            // template has no cell with that name.
            if (newCell is null)
            {
                return;
            }

            region.UpdateTemplateCellInfo(newCell.Column, newCell.Row);
            this.wallTemplateWindowPositioning.RepositionWindow(region, newCell);
            if (windowOccupyingNewCell?.Region is null)
            {
                return;
            }

            windowOccupyingNewCell.Region.UpdateTemplateCellInfo(currentCell.Column, currentCell.Row);
            wallTemplateWindowPositioning.RepositionWindow(windowOccupyingNewCell.Region, currentCell);
        }

        /// <summary>
        /// Only cells whose names are not already held by an open window are offered to
        /// FindBestTemplateCell.
        /// </summary>
        public string FindNearestTemplateCellName(Rectangle windowArea)
        {
            ValueGuard.ThrowIfNull(windowArea, nameof(windowArea));

            var windowCellsFilled = displayWindowRepository.DisplayWindows
                .Select(displayWindow => displayWindow.Region.TemplateCellName)
                .ToList();

            var remainingPositionalCells = this.activeDesktopTemplateService.PositionalTemplateCells
                .Where(cell => !windowCellsFilled.Contains(cell.TemplateCellName))
                .ToList();

            return wallTemplateWindowPositioning.FindBestTemplateCell(windowArea, remainingPositionalCells);
        }

        private async Task SetWallTemplate(TemplateModel template)
        {
            // The layout change is reported before the windows are updated. The client
            // notification below is sent every time, even when the template did not change.
            if (!this.activeDesktopTemplateService.ActiveDesktopTemplate.Equals(template))
            {
                await this.currentLayoutService.LayoutChangedAsync();
            }

            this.UpdateWindows(template);

            await this.callbackHubService.WallDesktopTemplateChangedAsync(template);
        }

        private void UpdateWindows(TemplateModel template)
        {
            // For a Blank template, no cells are applied. The open windows are unanchored and left
            // where they are.
            if (template.IsBlank)
            {
                this.activeDesktopTemplateService.SetActiveDesktopTemplate(TemplateModel.Blank);
                this.displayWindowRepository.UnanchorOpenWindows();
                return;
            }

            var currentDisplayWindows = this.displayWindowRepository.DisplayWindows;

            // SetActiveDesktopTemplate returns the cells of the new template, and these cells are
            // the mapping targets. Windows that the mapping leaves out are not touched.
            var positionalTemplateCells = this.activeDesktopTemplateService.SetActiveDesktopTemplate(template).ToList();

            var windowToCell = wallTemplateWindowPositioning.FindWindowToCellMapping(currentDisplayWindows, positionalTemplateCells);

            foreach (var windowToCellPair in windowToCell)
            {
                // Matches the mapping key against the current window list using == on the
                // interface type, which is reference equality.
                var displayWindow = currentDisplayWindows.FirstOrDefault(x => x == windowToCellPair.Key);

                this.ApplyWindowUpdate(displayWindow, windowToCellPair.Value);
            }
        }

        /// <summary>
        /// The window is anchored before it is moved. UpdateRegionPosition looks the cell up again
        /// by name in the active template, so a name it cannot find leaves the window anchored but
        /// not moved.
        /// </summary>
        private void ApplyWindowUpdate(IDisplayWindow window, IPositionalTemplateCell positionalTemplateCell)
        {
            window.Region.IsAnchored = true;
            this.UpdateRegionPosition(window.Region, positionalTemplateCell.TemplateCellName);
        }

        /// <summary>
        /// Wraps the region's current window rectangle as a cell, which lets a swap send a window
        /// to another window's exact position.
        /// </summary>
        private PositionalTemplateCell CreatePositionalTemplateCellFromRegion(IDisplayRegion region)
        {
            return new PositionalTemplateCell(region, new NordeviaRect(
                region.WindowRect.X,
                region.WindowRect.Y,
                region.WindowRect.Width,
                region.WindowRect.Height));
        }
    }
}
