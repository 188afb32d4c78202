/*
 * Changes which sources a display region of a wall window shows: it replaces them with new
 * sources, appends sources, replaces them with given schedules, or reloads them. Replacing stops
 * the region's carousel and opens the first source before the old one is closed. It then clears
 * the schedule list, resets the carousel cursor to 0, shows the new instance in the window and
 * records it as the first schedule. The remaining sources are only added as schedules and are not
 * opened. The request handlers finish by pushing the updated region to the window, which runs its
 * callbacks.
 */
using Core.Utility;
using Server.Domain.Enums;
using Server.Domain.Factories;
using Server.Domain.Models;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Exceptions;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Applications;
using Server.Service.WallController.Operations.Border;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.OSD.Interfaces;
using Server.Service.WallController.Operations.Sources.Interfaces;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;
using Server.WebAPI.Interface.Translators;
using Server.WebAPI.InternalInterface.Translators;
using Shared.Sources.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Sources
{
    public class RegionSourceService : IRegionSourceService
    {
        private readonly ICloseWindowOperation closeWindowOperation;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly ISourceScheduleFactory sourceFactory;
        private readonly ICommonOperation commonOperation;        
        private readonly ICarouselService carouselService;
        private readonly IOpenSourceParamsTranslator openSourceParamsTranslator;
        private readonly IOsdOperation osdOperation;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly ISourceScheduleTranslator sourceScheduleTranslator;
        private readonly IApplicationOperations applicationOperations;
        private readonly IColouredBorderOperation colouredBorderOperation;

        public RegionSourceService(
            ICloseWindowOperation closeWindowOperation,
            IDisplayWindowRepository displayWindowRepository,
            ISourceScheduleFactory sourceFactory,
            ICommonOperation commonOperation,          
            ICarouselService carouselService,
            IOpenSourceParamsTranslator openSourceParamsTranslator,
            IOsdOperation osdOperation,
            ISourceDefinitionRepository sourceDefinitionRepository,
            ISourceScheduleTranslator sourceScheduleTranslator,
            IApplicationOperations applicationOperations,
            IColouredBorderOperation colouredBorderOperation
            )
        {
            this.closeWindowOperation = closeWindowOperation;
            this.displayWindowRepository = displayWindowRepository;
            this.sourceFactory = sourceFactory;
            this.commonOperation = commonOperation;           
            this.carouselService = carouselService;
            this.openSourceParamsTranslator = openSourceParamsTranslator;
            this.osdOperation = osdOperation;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceScheduleTranslator = sourceScheduleTranslator;
            this.applicationOperations = applicationOperations;
            this.colouredBorderOperation = colouredBorderOperation;
        }

        #region Exposed methods

        public async Task SwitchSourcesAsync(NewRegionSourcesRequestV2 request)
        {
            ValueGuard.ThrowIfNull(request, "request");
            IDisplayWindow window = commonOperation.FindDisplayWindowByHandle(request.WindowHandle);
           
            // A request with no sources or an unknown window handle is ignored without error.
            if (!request.Sources.Any() || window == null)
            {
                return;
            }

            // Reaching here guarantees at least one source, which the private overload relies on
            // when it takes the first.
            await SwitchSourcesAsync(window, request.Sources, request.TemplateCellId);
        }

        private async Task SwitchSourcesAsync(IDisplayWindow window, List<SourceOpenParamsDto> sourceOpenParams, string templateCellId)
        {
            IDisplayRegion region = GetDisplayRegion(window, templateCellId);
            // Captured before the switch, and Guid.Empty if the region, its current source or that
            // source's definition is missing. It is passed to
            // DeleteTransientSourceForWindowInError only after the new sources are in place.
            var sourceIdBeginClosed = region?.CurrentSource?.Definition?.SourceDefinitionId ?? Guid.Empty;

            // The carousel is stopped before the schedule list is cleared and rebuilt.
            await StopCarouselForRegionAsync(region);

            await ResetSourcesAndAddFirstNewSourceAsync(window, region, sourceOpenParams.FirstOrDefault());

            // All ids are collected, and the first is skipped because the reset step already
            // opened and added it. For sources A, B and C, A is opened and shown, while B and C
            // become schedules that are not opened here.
            var sourceIds = new List<Guid>();

            foreach (var param in sourceOpenParams)
            {
                sourceIds.Add(param.SourceId);
            }

            AddMultipleNewSources(region, sourceIds.Skip(1));

            // The carousel is enabled only for more than one source: three sources give true, one
            // gives false.
            carouselService.ChangeRegionCarouselState(region, region.Sources.Count > 1);

            // If any source supports OSD, the OSD is recreated only when the current source does
            // and is otherwise left as it is; if no source supports it, the OSD is removed.
            if (region.Sources.Any(s => s.Definition.SupportsOsd))
            {
                if (region.CurrentSource.Definition.SupportsOsd)
                {
                    await osdOperation.RecreateOsdIfRequiredAsync(region.DisplayRegionId);
                }
            }
            else
            {
                await osdOperation.RemoveOsdAsync(region.DisplayRegionId);
            }

            // Coloured borders follow the same rule as the OSD above.
            if (region.Sources.Any(s => s.Definition.SupportsColouredBorders))
            {
                if (region.CurrentSource.Definition.SupportsColouredBorders)
                {
                    await colouredBorderOperation.RecreateBorderIfRequiredAsync(region.DisplayRegionId);
                }
            }
            else
            {
                await colouredBorderOperation.RemoveBorderAsync(region.DisplayRegionId);
            }

            // Pushes the rebuilt region to the window and runs its callbacks. The frame is
            // reapplied afterwards, and only for the solid colour style.
            await CompleteUpdateRegionAsync(window);

            if (region.WindowFrame.ColourFrameStyle == Domain.Models.Frame.ColourFrameStyle.Solid)
            {
                displayWindowRepository.ReapplyFrame(region);
            }

            await closeWindowOperation.DeleteTransientSourceForWindowInError(sourceIdBeginClosed);
        }

        /// <summary>
        /// An active carousel is restarted by stopping and starting it. Otherwise the first
        /// schedule's definition is opened again, with no open parameters, before the old instance
        /// is closed. The new instance is then stored in that schedule and shown in the window.
        /// This path does not call CompleteUpdateRegionAsync.
        /// </summary>
        public async Task ReloadSourcesAsync(IDisplayRegion displayRegion)
        {
            if (displayRegion.IsCarouselActive)
            {
                await StopCarouselForRegionAsync(displayRegion);
                await carouselService.ChangeCarouselStateAsync(displayRegion, CarouselState.Start);
            }
            else
            {
                var sourceSchedule = displayRegion.Sources.First.Value;
                var instance = await commonOperation.OpenNewSourceAsync(displayRegion, sourceSchedule.Definition, false, null);
                await commonOperation.CloseOldSourceAsync(displayRegion);
                sourceSchedule.Instance = instance;
                // The window is found from the region's own handle, because only the region is
                // passed in.
                var window = commonOperation.FindDisplayWindowByHandle(displayRegion.WindowHandle);        
                await commonOperation.SetWindowContentAsync(window, displayRegion, instance);
            }
        }

        public async Task AddSourcesAsync(NewRegionSourcesRequest request)
        {
            ValueGuard.ThrowIfNull(request, "request");
            var window = commonOperation.FindDisplayWindowByHandle(request.WindowHandle);
          
            if (!request.SourceIds.Any() || window == null)
            {
                return;
            }

            var region = GetDisplayRegion(window, request.TemplateCellId);

            // Captured before the stop below, so the carousel is restarted only if it was running.
            // Existing sources stay in place and the new ones are appended after them.
            var carouselWasActive = region.IsCarouselActive;

            await StopCarouselForRegionAsync(region);

            AddMultipleNewSources(region, request.SourceIds);

            // Recomputed because appending can take the count above one; for example, one existing
            // source plus one new source gives true.
            carouselService.ChangeRegionCarouselState(region, region.Sources.Count > 1);

            await CompleteUpdateRegionAsync(window);

            if (carouselWasActive)
            {
                await carouselService.ChangeCarouselStateAsync(region, CarouselState.Start);
            }
        }

        public async Task UpdateSourcesAsync(UpdateRegionSourcesRequest request)
        {
            ValueGuard.ThrowIfNull(request, "request");
            var window = commonOperation.FindDisplayWindowByHandle(request.WindowHandle);

            if (!request.Sources.Any() || window == null)
            {
                return;
            }

            var region = GetDisplayRegion(window, request.TemplateCellId);
            region.SkipVisionNoSignalCarousel = request.SkipVisionNoSignalCarousel;

            var scheduleList = sourceScheduleTranslator.FromDtos(request.Sources);

            await NewSourcesAsync(window, region, scheduleList);

            await CompleteUpdateRegionAsync(window);
        }

        /// <summary>
        /// Replaces the region's schedules with the given ones and opens only the first. It leaves
        /// the carousel stopped, does not change the carousel flag and does not refresh the window,
        /// so a caller such as UpdateSourcesAsync follows it with CompleteUpdateRegionAsync. The
        /// list needs at least one schedule, because the first one's definition is read.
        /// </summary>
        public async Task NewSourcesAsync(IDisplayWindow window, IDisplayRegion region, List<ISourceSchedule> sources)
        {            
            await StopCarouselForRegionAsync(region);

            await ResetSourcesAndAddFirstExistingSourceAsync(window, region, sources.FirstOrDefault());

            AddMultipleExistingSources(region, sources.Skip(1));
        }

        #endregion

        #region Private methods

        private IDisplayRegion GetDisplayRegion(IDisplayWindow window, string templateCellId)
        {
            return window.Region.GetTemplateCellDisplayRegion(templateCellId);
        }

        private async Task StopCarouselForRegionAsync(IDisplayRegion region)
        {
            await carouselService.ChangeCarouselStateAsync(region, CarouselState.Stop);
        }

        private async Task CompleteUpdateRegionAsync(IDisplayWindow window)
        {
            await window.UpdateDisplayRegionAndInvokeCallbacksAsync(window.Region);
        }

        /// <summary>
        /// The new instance is opened with the translated open parameters before the old one is
        /// closed. The list is then cleared, and the cursor is set to 0 to match the single
        /// schedule added at the end. That schedule is built from the opened instance.
        /// </summary>
        private async Task ResetSourcesAndAddFirstNewSourceAsync(IDisplayWindow window, IDisplayRegion region, SourceOpenParamsDto openParams)
        {
            var sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(openParams.SourceId);
            var openParameters = openSourceParamsTranslator.ConvertFromDto(openParams);
            var instance = await commonOperation.OpenNewSourceAsync(region, sourceDefinition, false, openParameters);
            await commonOperation.CloseOldSourceAsync(region);
            region.Sources.Clear();
            region.CarouselCursor = 0;
            await commonOperation.SetWindowContentAsync(window, region, instance);
            var firstSource = sourceFactory.Create(instance);
            region.AddSourceSchedule(firstSource);
        }

        private async Task ResetSourcesAndAddFirstExistingSourceAsync(IDisplayWindow window, IDisplayRegion region, ISourceSchedule firstSource)
        {
            var newSchedule = firstSource;
            var instance = await commonOperation.OpenNewSourceAsync(region, firstSource.Definition, false, null);
            // newSchedule and firstSource are the same object, so this assignment is what makes
            // firstSource.Instance the new instance when the window content is set below.
            newSchedule.Instance = instance;
            await commonOperation.CloseOldSourceAsync(region);
            region.Sources.Clear();
            region.CarouselCursor = 0;
            await commonOperation.SetWindowContentAsync(window, region, firstSource.Instance);
            region.AddSourceSchedule(firstSource);
        }

        /// <summary>
        /// Each id is looked up and turned into a schedule from its definition alone, so nothing is
        /// opened. Schedules are appended in the order given.
        /// </summary>
        private void AddMultipleNewSources(IDisplayRegion region, IEnumerable<Guid> sourceIds)
        {
            foreach (var sourceId in sourceIds)
            {
                var sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(sourceId);
                var sourceSchedule = sourceFactory.Create(sourceDefinition);
                region.AddSourceSchedule(sourceSchedule);
            }
        }

        /// <summary>
        /// Appends the given schedules in order without opening them.
        /// </summary>
        private void AddMultipleExistingSources(IDisplayRegion region, IEnumerable<ISourceSchedule> sources)
        {
            foreach (var source in sources)
            {
                region.AddSourceSchedule(source);
            }
        }

        #endregion
    }
}
