/*
 * Manages the on-screen display (OSD) attached to a display region. It turns requests into models,
 * creates, replaces, removes and re-creates the native OSD instance, and reports the available
 * variables and fonts. Each change looks up the region in the display window repository and pauses
 * a running carousel around the change. It mutates the model under the OSD's SynchronisationObject
 * lock, with the awaited native creation kept outside the lock. It then notifies the current
 * layout service. In the update path, creation failures are captured and rethrown only after the
 * carousel has resumed and the layout has been notified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Media;
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Exceptions;
using NativeAPIs.Shared.Vfx.Interfaces;
using NLog;
using Server.Core.Interface.Repositories;
using Server.Domain.Enums;
using Server.Domain.Models.Osd;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.OSD.Interfaces;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Translators;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations.OSD;

public class OsdOperation : IOsdOperation
{
    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    private readonly IOsdVariableRepository osdVariableRepository;
    private readonly ICurrentLayoutService currentLayoutService;
    private readonly IOsdTranslator osdTranslator;
    private readonly IDisplayWindowRepository displayWindowRepository;
    private readonly IOsdRepository osdRepository;
    private readonly IOsdService osdService;
    private readonly Func<ICarouselService> carouselServiceFunc;
    private readonly ICallbackHubService callbackHubService;
    private readonly ICommonOperation commonOperation;
    /// <summary>
    /// Cached carousel service, null until the CarouselService property first reads it.
    /// </summary>
    private ICarouselService carouselService;

    public OsdOperation(ICurrentLayoutService currentLayoutService, IDisplayWindowRepository displayWindowRepository, IOsdRepository osdRepository, IOsdTranslator osdTranslator, IOsdService osdService,
        IWpfUiThreadService wpfUiThreadService, IOsdVariableRepository osdVariableRepository, IOsdVariableUpdateService osdVariableUpdateService, Func<ICarouselService> carouselServiceFunc,
        ICallbackHubService callbackHubService, ICommonOperation commonOperation)
    {
        this.currentLayoutService = currentLayoutService;
        this.osdTranslator = osdTranslator;
        this.displayWindowRepository = displayWindowRepository;
        this.osdRepository = osdRepository;
        this.osdService = osdService;
        this.osdVariableRepository = osdVariableRepository;
        this.carouselServiceFunc = carouselServiceFunc;
        this.callbackHubService = callbackHubService;
        this.commonOperation = commonOperation;
    }

    /// <summary>
    /// Invokes the factory on first access and reuses the stored instance afterwards.
    /// </summary>
    private ICarouselService CarouselService => carouselService ?? (carouselService = carouselServiceFunc.Invoke());

    public async Task UpdateOsdAsync(Guid displayRegionId, UpdateOsdRequest updateOsd)
    {
        ValueGuard.ThrowIfNull(updateOsd, nameof(updateOsd));

        // The translated model goes to the private overload, which either merges it into the
        // region's existing OSD or attaches it as a new one.
        var osdModel = osdTranslator.TranslatorModelFromUpdateOsdRequest(updateOsd);

        await UpdateOsdAsync(displayRegionId, osdModel);
    }

    public OsdModelDto GetOsdModelForDisplayRegion(Guid displayRegionId)
    {
        var windowsModel = displayWindowRepository.FindDisplayRegionById(displayRegionId);

        // Uses the same error code as the private update overload when the region id is unknown.
        if (windowsModel == null)
            throw new OnScreenDisplayException("100037");

        // A region without an OSD yields null rather than an exception.
        if (windowsModel.Osd == null)
            return null;

        // Translating under the model's lock keeps the DTO from mixing old and new values while an
        // update or removal holds the same lock.
        lock (windowsModel.Osd.SynchronisationObject)
        {
            return osdTranslator.TranslatorModelToOsdModelDto(windowsModel.Osd);
        }
    }

    public OsdAvailableSettingsDto GetAvailableSettings()
    {
        return new OsdAvailableSettingsDto
        {
            VariableKeys = osdVariableRepository.Variables.ToList(),
            Fonts = GetListOfSystemFonts()
        };
    }

    public async Task RemoveOsdAsync(Guid displayRegionId)
    {
        var displayRegion = displayWindowRepository.FindDisplayRegionById(displayRegionId);

        // Nothing to do when the region is unknown or has no OSD, so the carousel and layout are
        // left untouched.
        if (displayRegion?.Osd == null)
            return;

        // The flag is read once, so the resume step below matches the stop step even if the
        // region's state changes meanwhile.
        var isCarouselActive = displayRegion.IsCarouselActive;

        if (isCarouselActive)
            await CarouselService.ChangeCarouselStateAsync(displayRegion, CarouselState.Stop);

        // Unregistering, disposing and detaching happen in one lock, so lock-holding readers see
        // either the full OSD or none.
        lock (displayRegion.Osd.SynchronisationObject)
        {
            Logger.Info($"Removing osd {displayRegion.Osd.OsdId}");
            osdRepository.RemoveOsd(displayRegion.Osd);
            // The instance can be null, for example after an earlier failed creation.
            displayRegion.Osd.OsdInstance?.Dispose();
            displayRegion.Osd = null;
        }

        if (isCarouselActive)
            await CarouselService.ChangeCarouselStateAsync(displayRegion, CarouselState.Running);

        // The layout is notified only after the carousel is running again.
        await currentLayoutService.LayoutChangedAsync();
    }

    public async Task RecreateOsdIfRequiredAsync(Guid displayRegionId)
    {
        var region = displayWindowRepository.FindDisplayRegionById(displayRegionId);
        ValueGuard.ThrowIfNull(region, nameof(region));

        // Re-creation happens only when an OSD is configured, a model exists and the current
        // source supports seamless transitions; otherwise it logs and returns.
        if (!region.IsOsdConfigured || region.Osd == null || !commonOperation.DoesSourceSupportsSeamlessTransitions(region.CurrentSource))
        {
            Logger.Debug($"Skipping carousel OSD re-creation for {region.DisplayRegionId} osdId: {region.Osd?.OsdId} Osd Configured: {region.IsOsdConfigured}");
            return;
        }

        var osdModel = region.Osd;

        // Disables window callbacks, unregisters the model and detaches it from the region under
        // its lock, then returns that same model object.
        IOsdModel CloneOsdModel()
        {
            lock (osdModel.SynchronisationObject)
            {
                callbackHubService.WindowCallbacksEnabled = false;

                Logger.Debug($"Removing and re-creating OSD for carousel {osdModel.OsdId}");

                osdModel.RemoveFromRepository?.Invoke();

                // Clearing region.Osd forces the private update into its add branch, which
                // re-registers this model and disposes its old native instance.
                region.Osd = null;


                return osdModel;
            }
        }

        try
        {
            var clonedModel = CloneOsdModel();

            // Carousel stop and resume are skipped, since this path does not pause the carousel
            // itself.
            await UpdateOsdAsync(region.DisplayRegionId, clonedModel, true);
        }
        finally
        {
            // Re-enables window callbacks even when the update throws, undoing the change made
            // inside CloneOsdModel.
            callbackHubService.WindowCallbacksEnabled = true;
        }
    }

    /// <summary>
    /// With an existing OSD, the new values are merged into that model. Otherwise updatedOsdModel
    /// itself becomes the region's OSD.
    /// </summary>
    private async Task UpdateOsdAsync(Guid displayRegionId, IOsdModel updatedOsdModel, bool skipCarouselOperations = false)
    {
        ValueGuard.ThrowIfNull(updatedOsdModel, nameof(updatedOsdModel));

        var displayRegion = displayWindowRepository.FindDisplayRegionById(displayRegionId);

        if (displayRegion == null)
            throw new OnScreenDisplayException("100037");

        var isCarouselActive = displayRegion.IsCarouselActive;

        // Stop carousel if running
        if (isCarouselActive && !skipCarouselOperations)
            await CarouselService.ChangeCarouselStateAsync(displayRegion, CarouselState.Stop);

        // Phase 01: Update OSD properties and start recreating OSD for active source
        if (displayRegion.Osd != null)
        {
            // Dispose old OSD
            lock (displayRegion.Osd.SynchronisationObject)
            {
                // The old native instance is disposed and cleared before UpdateFrom copies in the
                // new properties. The region keeps its existing model object, and updatedOsdModel
                // is not attached.
                Logger.Debug($"Disposing existing Osd {displayRegion.Osd.OsdId}");
                displayRegion.Osd.OsdInstance?.Dispose();
                displayRegion.Osd.OsdInstance = null;

                displayRegion.Osd.UpdateFrom(updatedOsdModel);
                // Scaling is referenced to the region's current window size.
                displayRegion.Osd.UpdateScalingReferenceSize(displayRegion.WindowRect.Size);
            }

            // Captured so that carousel resume and layout notification still run; Throw below
            // rethrows with the original stack trace.
            ExceptionDispatchInfo exception = null;
            try
            {
                // Create new OSD
                var osdInstance = await osdService.CreateOsdAsync(displayRegion);

                // Creation is awaited outside the lock because C# forbids await inside a lock
                // statement; only the assignment is guarded.
                lock (displayRegion.Osd.SynchronisationObject)
                {
                    displayRegion.Osd.OsdInstance = osdInstance;
                }
            }
            catch (Exception e)
            {
                exception = ExceptionDispatchInfo.Capture(e);
            }

            // Resume carousel if it was running
            if (isCarouselActive && !skipCarouselOperations)
                await CarouselService.ChangeCarouselStateAsync(displayRegion, CarouselState.Running);

            // In this branch the layout is notified after the carousel resumes, while the add
            // branch notifies first.
            await currentLayoutService.LayoutChangedAsync();

            exception?.Throw();
        }
        // Phase 02: Add new OSD
        else
        {
            // The model is attached and registered before its stale instance is disposed. A stale
            // instance is present when the call comes from RecreateOsdIfRequiredAsync.
            ExceptionDispatchInfo exception = null;

            try
            {
                lock (updatedOsdModel.SynchronisationObject)
                {
                    displayRegion.Osd = updatedOsdModel;
                    displayRegion.Osd.UpdateScalingReferenceSize(displayRegion.WindowRect.Size);
                    osdRepository.AddOsd(updatedOsdModel);

                    Logger.Debug(updatedOsdModel.OsdInstance != null
                        ? "Disposing existing Osd from carousel switch"
                        : "No Osd instance found to dispose from carousel switch");

                    updatedOsdModel.OsdInstance?.Dispose();
                    updatedOsdModel.OsdInstance = null;
                }

                // If creation fails, the model stays attached and registered with a null instance.
                var osdInstance = await osdService.CreateOsdAsync(displayRegion);

                lock (updatedOsdModel.SynchronisationObject)
                {
                    updatedOsdModel.OsdInstance = osdInstance;
                }
            }
            catch (Exception e)
            {
                exception = ExceptionDispatchInfo.Capture(e);
            }

            // Runs even after a creation failure, so the layout reflects the attached model.
            await currentLayoutService.LayoutChangedAsync();

            // Resume carousel if it was running
            if (isCarouselActive && !skipCarouselOperations)
                await CarouselService.ChangeCarouselStateAsync(displayRegion, CarouselState.Running);

            exception?.Throw();
        }
    }

    /// <summary>
    /// Excludes families that have FamilyMaps entries (WPF composite fonts) and returns the family
    /// names sorted with the default string comparer.
    /// </summary>
    private List<string> GetListOfSystemFonts() =>
        Fonts.SystemFontFamilies.Where(x => !x.FamilyMaps.Any()).Select(x => x.Source).OrderBy(x => x).ToList();
}
