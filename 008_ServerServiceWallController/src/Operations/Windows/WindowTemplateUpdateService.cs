/*
 * Applies a stored wall template to one display region of a window, giving that region one child
 * per template cell. Carousels running in the affected regions are stopped first and restarted
 * after the window template operations have applied the new region. Window callbacks are switched
 * off around the carousel state changes and the bulk update, and one display-region-updated
 * callback is sent at the end. A region that already has children is rebuilt on a copy and its
 * active child sources are kept in order. A region without children moves its own sources,
 * carousel, OSD and border into the first new cell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Core.Interface.Repositories;
using Server.Domain.Enums;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Domain.Models.Sources;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.OSD;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.WebAPI.InternalInterface.Services;
using Shared.Templates.Exceptions;

namespace Server.Service.WallController.Operations.Windows
{
    public class WindowTemplateUpdateService : IWindowTemplateUpdateService
    {
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly IWindowTemplateOperations windowTemplateOperations;
        private readonly IWallTemplateRepository wallTemplateRepository;
        private readonly ICarouselService carouselService;
        private readonly ICallbackHubService callbackHubService;
        private readonly IOsdVariableUpdateService osdVariableUpdateService;
        private readonly IOsdService osdService;

        public WindowTemplateUpdateService(
            IDisplayWindowRepository displayWindowRepository,
            IWindowTemplateOperations windowTemplateOperations, 
            IWallTemplateRepository wallTemplateRepository,
            ICarouselService carouselService,
            ICallbackHubService callbackHubService,
            IOsdVariableUpdateService osdVariableUpdateService,
            IOsdService osdService)
        {
            this.displayWindowRepository = displayWindowRepository;
            this.windowTemplateOperations = windowTemplateOperations;
            this.wallTemplateRepository = wallTemplateRepository;
            this.carouselService = carouselService;
            this.callbackHubService = callbackHubService;
            this.osdVariableUpdateService = osdVariableUpdateService;
            this.osdService = osdService;
        }

        /// <summary>
        /// An unknown template id throws TemplateNotFoundException and an unknown region id throws
        /// InvalidOperationException, both before any carousel is touched. The windowId is only
        /// passed on to SetTemplateAsync.
        /// </summary>
        public async Task ApplyTemplateAsync(Guid templateId, Guid displayRegionId, string windowId)
        {
            // find correct template
            var template = this.wallTemplateRepository.Templates.FirstOrDefault(x => x.Id.Equals(templateId));
            if (template == null)
            {
                throw new TemplateNotFoundException(templateId);
            }

            // find correct display region in form of an id
            var displayRegion = this.displayWindowRepository.FindDisplayRegionById(displayRegionId);
            if (displayRegion == null)
            {
                throw new InvalidOperationException($"{nameof(displayRegionId)} - DisplayRegion with id={displayRegionId} does not exist");
            }

            IList<IDisplayRegion> regionsWithCarousel;

            // when changing template while currently being in a multibox, do something different
            if (displayRegion.Regions.Any())
            {
                // The returned list holds the child regions that were active before stopping; the
                // restart later finds their replacements by DisplayRegionId.
                regionsWithCarousel = await StopCarouselAndFindActiveCarouselRegions(displayRegion);

                // The template is switched on a new DisplayRegion built from the existing one,
                // with IsTransparent set explicitly, and that new object is what the window
                // receives.
                var tempDisplayRegion = new DisplayRegion(displayRegion)
                {
                    IsTransparent = displayRegion.IsTransparent,
                };

                this.SwitchTemplate(tempDisplayRegion, template);

                await this.windowTemplateOperations.SetTemplateAsync(windowId, tempDisplayRegion);

                // Callbacks are suppressed while carousels restart, so only the explicit
                // DisplayRegionUpdatedAsync below reports the change.
                this.callbackHubService.WindowCallbacksEnabled = false;
                await this.StartAllCarousels(tempDisplayRegion, regionsWithCarousel);
                this.callbackHubService.WindowCallbacksEnabled = true;

                // Child OSDs are refreshed before the update callback so the callback reflects
                // them.
                osdService.UpdateChildRegionOsd(tempDisplayRegion);
                await this.callbackHubService.DisplayRegionUpdatedAsync(tempDisplayRegion);
            }
            else
            {
                regionsWithCarousel = await StopCarouselAndFindActiveCarouselRegions(displayRegion);
                // Callbacks stay off until the finally block, which switches them back on even
                // when a step throws.
                callbackHubService.WindowCallbacksEnabled = false;
                try
                {
                    this.AddFirstTemplate(displayRegion, template);

                    // Without children, FindRegionsWithActiveCarousel yields either nothing or the
                    // region itself. After AddFirstTemplate the parent's sources sit in the first
                    // cell, so that cell becomes the one to restart. Example: a carousel window
                    // split into a 2x2 template has sources only in its top-left cell, so the list
                    // becomes that cell. If more or fewer cells have sources, the old list is kept
                    // and execution pauses only when a debugger is attached.
                    if (regionsWithCarousel.Count == 1)
                    {
                        var regionsWithActiveCarousel = displayRegion.Regions.Where(r => r.Sources.Any()).ToList();
                        if (regionsWithActiveCarousel.Count == 1)
                        {
                            regionsWithCarousel = regionsWithActiveCarousel;
                        }
                        else if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }

                    await this.windowTemplateOperations.SetTemplateAsync(windowId, displayRegion);
                    // Cells with sources are looked up again after SetTemplateAsync, and the
                    // carousel is restarted only when exactly one such cell remains.
                    if (regionsWithCarousel.Count == 1)
                    {
                        var regionsWithActiveCarousel = displayRegion.Regions.Where(r => r.Sources.Any()).ToList();
                        if (regionsWithActiveCarousel.Count == 1)
                        {
                            await this.StartAllCarousels(displayRegion, regionsWithActiveCarousel);
                        }
                    }

                    osdService.UpdateChildRegionOsd(displayRegion);
                }
                finally
                {
                    this.callbackHubService.WindowCallbacksEnabled = true;
                }
                // Sent after callbacks are re-enabled so it is not suppressed.
                await this.callbackHubService.DisplayRegionUpdatedAsync(displayRegion);
            }
        }

        /// <summary>
        /// Returns the regions found before stopping, so the caller knows what to restart.
        /// Callbacks are muted only during the stop calls.
        /// </summary>
        private async Task<IList<IDisplayRegion>> StopCarouselAndFindActiveCarouselRegions(IDisplayRegion displayRegion)
        {
            var regionsWithCarousel = FindRegionsWithActiveCarousel(displayRegion);
            callbackHubService.WindowCallbacksEnabled = false;
            await StopAllCarousels(regionsWithCarousel);
            callbackHubService.WindowCallbacksEnabled = true;
            return regionsWithCarousel;
        }

        /// <summary>
        /// When children exist, only their flags count and the parent's own IsCarouselActive is
        /// ignored; only direct children are checked.
        /// </summary>
        private IList<IDisplayRegion> FindRegionsWithActiveCarousel(IDisplayRegion region)
        {
            // Microboxes
            if (region.Regions.Any())
            {
                return region.Regions.Where(x => x.IsCarouselActive).ToList();
            }

            // Regular windows without microboxes
            if (!region.IsCarouselActive)
            {
                return new List<IDisplayRegion>();
            }

            return new List<IDisplayRegion> {region};
        }

        private async Task StopAllCarousels(IList<IDisplayRegion> regions)
        {
            if (regions.Count <= 0) return;
            
            foreach (var overlayRegion in regions)
            {
                await this.carouselService.ChangeCarouselStateAsync(overlayRegion, CarouselState.Stop);
            }
        }

        private async Task StartAllCarousels(
            IDisplayRegion region, 
            IList<IDisplayRegion> regionsToBeStarted)
        {
            if (regionsToBeStarted.Count <= 0) return;

            foreach (var carouselRegion in regionsToBeStarted)
            {
                // microboxes must be found by display region id
                var overlayRegion = region.Regions.FirstOrDefault(x => x.DisplayRegionId.Equals(carouselRegion.DisplayRegionId));
                // Regions that no longer have a matching child id are skipped without error.
                if (overlayRegion != null)
                {
                    await this.carouselService.ChangeCarouselStateAsync(overlayRegion, CarouselState.Start);
                }
            }
        }

        /// <summary>
        /// The snapshot is taken before UpdateRegionChildren clears the children, since the old
        /// cells are read from it afterwards. The nth old child with sources fills the nth new cell
        /// in row/column order. Example: old children with sources at positions 1 and 3 and a new
        /// 1x3 template give new cell 0 the data of old child 1, new cell 1 that of old child 3,
        /// and leave cell 2 empty. Active children beyond the new cell count are dropped.
        /// </summary>
        public void SwitchTemplate(IDisplayRegion region, Domain.Models.Templates.Template template)
        {
            var originalCopy = new DisplayRegion(region);

            UpdateRegionChildren(region, template);
            CopyActiveWindowsToNewCells(region, originalCopy);
            region.Template = template;
        }

        /// <summary>
        /// The parent's sources, carousel state, OSD, border and carousel cursor move into
        /// Regions[0], the cell with the lowest row and then column. That cell briefly takes the
        /// parent's id through CopyData, then receives a fresh Guid, so the parent keeps its id and
        /// the ids stay distinct.
        /// </summary>
        public void AddFirstTemplate(IDisplayRegion region, Domain.Models.Templates.Template template)
        {
            var originalCopy = new DisplayRegion(region);

            UpdateRegionChildren(region, template);

            var originalId = region.DisplayRegionId;
            // The parent is cleared after the snapshot, so its sources and decorations end up only
            // on the first child.
            region.Sources.Clear();
            region.IsCarousel = false;
            region.Osd = null;
            region.BorderModel = null;
            // Reads Regions[0], so a template with no cells makes the list indexer throw.
            CopyParentToNewCells(region, originalCopy);

            var firstNewRegion = region.Regions.FirstOrDefault(x => x.DisplayRegionId.Equals(originalId));
            if (firstNewRegion != null)
            {
                firstNewRegion.DisplayRegionId = Guid.NewGuid();
            }

            region.DisplayRegionId = originalId;
            region.Template = template;
        }

        private void UpdateRegionChildren(IDisplayRegion region, Domain.Models.Templates.Template template)
        {
            // The first Clear lets GenerateNewTemplateCells append to an empty list. That method
            // adds cells directly to region.Regions and returns an ordered copy, so the second
            // Clear removes the unordered entries; without it, every cell would appear twice.
            region.Regions.Clear();
            var newRegions = GenerateNewTemplateCells(region, template);

            region.Regions.Clear();
            region.Regions.AddRange(newRegions);
        }

        private void CopyActiveWindowsToNewCells(IDisplayRegion newRegion, IDisplayRegion originalRegion)
        {
            for (var i = 0; i < newRegion.Regions.Count; i++)
            {
                var originalActiveRegion = newRegion.Regions[i];

                // i is a zero-based index among old children that have at least one source, not
                // among all old children.
                var info = this.GetNextActiveSource(originalRegion, i);
                if (info != null)
                {
                    // CopyData mutates and returns the same cell object. It appends the sources to
                    // that cell and repoints each source instance's DisplayRegion at it.
                    newRegion.Regions[i] = this.CopyData(originalActiveRegion, info);
                }
            }
        }

        private void CopyParentToNewCells(IDisplayRegion newRegion, IDisplayRegion originalRegion)
        {
            var activeNewRegion = newRegion.Regions[0];

            var info = new SwitchTemplateInfo
            {
                Sources = originalRegion.Sources.ToList(),
                UniqueRegionID = originalRegion.DisplayRegionId,
                IsCarousel = originalRegion.IsCarousel,
                IsCarouselActive = originalRegion.IsCarouselActive,
                Osd = originalRegion.Osd,
                BorderModel = originalRegion.BorderModel,
                CarouselCursor = originalRegion.CarouselCursor,
            };

            newRegion.Regions[0] = this.CopyData(activeNewRegion, info);
        }

        private IDisplayRegion CopyData(IDisplayRegion newRegion, SwitchTemplateInfo info)
        {
            var resultRegion = newRegion;
            if (info == null)
                return null;

            foreach (var source in info.Sources)
            {
                if (source.Instance != null)
                {
                    source.Instance.DisplayRegion = resultRegion;
                }

                resultRegion.Sources.AddLast(source);
            }

            resultRegion.DisplayRegionId = info.UniqueRegionID;
            resultRegion.IsCarousel = info.IsCarousel;
            resultRegion.IsCarouselActive = info.IsCarouselActive;
            resultRegion.Osd = info.Osd;
            resultRegion.CarouselCursor = info.CarouselCursor;
            resultRegion.BorderModel = info.BorderModel;

            return resultRegion;
        }

        /// <summary>
        /// Skips children with no sources. Example: with source counts [0, 2, 0, 1] and count 1,
        /// the fourth child is returned, and count 2 returns null. The Sources list in the result
        /// is a new list holding the same source objects.
        /// </summary>
        private SwitchTemplateInfo GetNextActiveSource(IDisplayRegion region, int count)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            int activeCount = 0;

            foreach (var containerObject in region.Regions)
            {
                if (containerObject.Sources.Count != 0)
                {
                    if (activeCount == count)
                    {
                        return new SwitchTemplateInfo
                        {
                            Sources = containerObject.Sources.ToList(),
                            UniqueRegionID = containerObject.DisplayRegionId,
                            IsCarousel = containerObject.IsCarousel,
                            IsCarouselActive = containerObject.IsCarouselActive,
                            Osd = containerObject.Osd,
                            BorderModel = containerObject.BorderModel,
                            CarouselCursor = containerObject.CarouselCursor,
                        };
                    }

                    activeCount++;
                }
            }

            return null;
        }

        private List<IDisplayRegion> OrderDisplayRegion(List<IDisplayRegion> regions)
        {
            // Example: cells at (row 1, col 0), (0, 1), (0, 0) come out as (0, 0), (0, 1), (1, 0);
            // OrderBy is stable, so ties keep template order.
            return regions.OrderBy(o => o.Row).ThenBy(o => o.Column).ToList();
        }

        private List<IDisplayRegion> GenerateNewTemplateCells(
            IDisplayRegion region,
            Domain.Models.Templates.Template template)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(template, nameof(template));

            // Each new child carries only its parent link, grid position and spans, with no
            // sources or carousel state until one of the copy methods fills it.
            template.Cells.ForEach(cell =>
            {
                region.Regions.Add(new DisplayRegion
                {
                    Parent = region,
                    Row = cell.Row,
                    Column = cell.Column,
                    ColumnSpan = cell.ColumnSpan,
                    RowSpan = cell.RowSpan
                });
            });

            return OrderDisplayRegion(region.Regions);
        }
    }
}
