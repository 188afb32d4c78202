/*
 * Opens saved layouts on the wall and opens single favourite windows. A layout comes from a local
 * DTO, a file on disk or the repository. OpenLayoutAsync then closes the current banners, windows
 * and applications, applies the desktop template, builds each window with its sources, starts
 * applications, re-enables client callbacks, shows the windows, opens banners, starts carousels
 * and applies wall frames. Source failures along the way are collected in the shared
 * openLayoutExceptions list and thrown together as one AggregateException at the end. The public
 * entry points still record the layout in history when every collected failure is a
 * SourceFailedToOpenException. The single-window methods reuse the same build steps and the same
 * exception list, but they do not take the layout semaphore.
 */
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Exceptions;
using Core.Utility.Extensions;
using Core.Utility.Interfaces;
using Server.Domain.Enums;
using Server.Domain.Models.Asset;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Layouts;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.DisplayWindow;
using Server.Service.WallController.Operations.Applications;
using Server.Service.WallController.Operations.Banners;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Frame;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.Service.WallController.Operations.Sources.Interfaces;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.Service.WallController.Services;
using Server.WebAPI.Interface.Authorisation;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.SourceProperties;
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.Interfaces;
using static Diagnostics.Logging.NativeDiagnostics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Server.Core.Interface.Services;
using Server.Domain.Models.Templates;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Models;
using Shared.Data.Enums;

namespace Server.Service.WallController.Operations.Layouts
{
    using Template = Server.Domain.Models.Templates.Template;

    public class OpenLayoutService : IOpenLayoutService
    {
        #region Private Member Variables

        /// <summary>
        /// Count of one, taken with Wait(0) in OpenLayoutAsync. A second layout open started while
        /// one is running fails at once instead of queueing behind it.
        /// </summary>
        private readonly SemaphoreSlim layoutSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Shared by every open path. OpenWindows, SwitchSingleLayoutWindow and
        /// OpenSingleLayoutWindow clear it at their start. BuildSources, StartCarouselAsync and the
        /// application step of OpenLayoutAsync append to it. Whoever started the operation turns a
        /// non-empty list into an AggregateException.
        /// </summary>
        private readonly List<Exception> openLayoutExceptions = new List<Exception>();

        private readonly ICurrentLayoutOperations currentLayoutOperations;

        private readonly IOpenWindowOperation openWindowOperation;

        private readonly ICloseWindowOperation closeWindowOperation;

        private readonly IWallTemplateOperations wallTemplateOperations;

        private readonly ICarouselService carouselService;

        private readonly ILayoutRepository layoutRepository;

        private readonly IApplicationOperations applicationOperations;

        private readonly ICallbackHubService callbackHubService;

        /// <summary>
        /// Read once in the constructor and then gates every application close, start and update
        /// step in OpenLayoutAsync.
        /// </summary>
        private readonly bool applicationOperationsSupported;

        private readonly IReadLayoutService readLayoutService;

        private readonly ILayoutTranslator layoutTranslator;

        private readonly IRegionSourceService regionSourceService;

        private readonly ISourcePropertiesService sourcePropertiesService;

        private readonly IMoveWindowOperations moveWindowOperations;

        private readonly IWallConfigService wallConfigService;

        private readonly IForegroundWindowService foregroundWindowService;

        private readonly IFrameOperation frameOperation;

        private readonly IGlobalConfigService globalConfigService;

        private readonly ILayoutAuthorisationService layoutAuthorisationService;

        private readonly IFileHelper fileHelper;

        private readonly ICloseBannerOperations closeBannerOperations;

        private readonly IOpenBannerOperations openBannerOperations;

        private readonly IDisplayRegionService displayRegionService;

        private readonly IWpfUiThreadService wpfUiThreadService;

        /// <summary>
        /// Lazily filled cache of the feature toggle. Null means the config has not been read yet
        /// (see IsForegroundWindowFixDisabled).
        /// </summary>
        private bool? isForegroundWindowFixDisabled;

        #endregion Private Member Variables

        public OpenLayoutService(IApplicationOperations applicationOperations,
            ICallbackHubService callbackHubService,
            ICarouselService carouselService,
            ICloseBannerOperations closeBannerOperations,
            ICloseWindowOperation closeWindowOperation,
            ICurrentLayoutOperations currentLayoutOperations,
            IDisplayRegionService displayRegionService,
            IFileHelper fileHelper,
            IForegroundWindowService foregroundWindowService,
            IFrameOperation frameOperation,
            IGlobalConfigService globalConfigService,
            ILayoutAuthorisationService layoutAuthorisationService,
            ILayoutRepository layoutRepository,
            ILayoutTranslator layoutTranslator,
            IMoveWindowOperations moveWindowOperations,
            IOpenBannerOperations openBannerOperations,
            IOpenWindowOperation openWindowOperation,
            IReadLayoutService readLayoutService,
            IRegionSourceService regionSourceService,
            ISourcePropertiesService sourcePropertiesService,
            IWallConfigService wallConfigService,
            IWallTemplateOperations wallTemplateOperations,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.currentLayoutOperations = currentLayoutOperations;
            this.openWindowOperation = openWindowOperation;
            this.closeWindowOperation = closeWindowOperation;
            this.wallTemplateOperations = wallTemplateOperations;
            this.carouselService = carouselService;
            this.layoutRepository = layoutRepository;
            this.applicationOperations = applicationOperations;
            this.callbackHubService = callbackHubService;
            this.readLayoutService = readLayoutService;
            this.layoutTranslator = layoutTranslator;
            this.regionSourceService = regionSourceService;
            this.sourcePropertiesService = sourcePropertiesService;
            this.moveWindowOperations = moveWindowOperations;
            this.wallConfigService = wallConfigService;
            this.foregroundWindowService = foregroundWindowService;
            this.frameOperation = frameOperation;
            this.globalConfigService = globalConfigService;
            this.layoutAuthorisationService = layoutAuthorisationService;
            this.fileHelper = fileHelper;
            this.openBannerOperations = openBannerOperations;
            this.closeBannerOperations = closeBannerOperations;
            this.displayRegionService = displayRegionService;
            this.wpfUiThreadService = wpfUiThreadService;
            // Snapshot of provider support taken once; later changes on applicationOperations are
            // not seen by this service.
            applicationOperationsSupported = applicationOperations.IsApplicationProviderSupported;
            IsOpeningLayout = false;
        }

        /// <summary>
        /// True only while the body of OpenLayoutAsync runs; the finally block resets it even when
        /// opening fails.
        /// </summary>
        public bool IsOpeningLayout { get; private set; }

        public async Task OpenLocalLayoutAsync(LocalLayoutDto localLayoutDto)
        {
            // ReadLocalLayout throws LayoutFileNotFoundException when nothing can be read, so no
            // layout reaches the try block in a half-read state.
            var layout = ReadLocalLayout(localLayoutDto);

            ValueGuard.ThrowIfNull(layout, nameof(layout));

            try
            {
                // History is recorded only after the whole open finishes. The catch filter below
                // records it as well when every inner failure is a source that could not open; any
                // other exception propagates without a history entry. That includes the
                // busy-semaphore error and an aggregate mixing other failure types.
                await OpenLayoutAsync(layout);
                await currentLayoutOperations.RecordOpenLayoutAsync(layout, localLayoutDto);
            }
            catch (AggregateException ex) when (ex.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                // safe to record in layout history (no critical closing exceptions)
                await currentLayoutOperations.RecordOpenLayoutAsync(layout, localLayoutDto);
                // Rethrows the same AggregateException so the caller still sees which sources
                // failed.
                throw;
            }
        }

        public async Task OpenLayoutOnStartupAsync()
        {
            // None returns quietly without logging.
            if (wallConfigService.WallConfig.OpenLayoutOnStartup == LayoutOnStartup.None) return;

            try
            {
                Layout layout;

                // Last opens the layout whose ID was stored as last opened; any other setting
                // opens the configured specified layout. An unset (default) ID in either case
                // returns without logging.
                if (wallConfigService.WallConfig.OpenLayoutOnStartup == LayoutOnStartup.Last)
                {
                    if (wallConfigService.WallConfig.LastLayoutId == default)
                        return;

                    layout = layoutRepository.Layouts.FirstOrDefault(l => l.LayoutId == wallConfigService.WallConfig.LastLayoutId);
                }
                else
                {
                    if (wallConfigService.WallConfig.SpecifiedLayoutId == default)
                        return;

                    layout = layoutRepository.Layouts.FirstOrDefault(l => l.LayoutId == wallConfigService.WallConfig.SpecifiedLayoutId);
                }

                // An ID that no longer matches a repository layout throws here; the catch below
                // only logs it, so wall startup carries on with no layout.
                if (layout == null)
                    throw new InvalidOperationException($"Layout with ID {wallConfigService.WallConfig.LastLayoutId} does not exist");

                // Opened without the authorisation check, because enforceSecurity keeps its
                // default of false.
                await OpenServerLayoutAsync(layout);
            }
            catch (Exception exception)
            {
                // Every failure during startup opening is logged and swallowed, including the
                // AggregateException of failed sources.
                Exception(exception, nameof(OpenLayoutOnStartupAsync));
                Log("Failed to open layout on wall startup");
            }
        }

        public async Task OpenServerLayoutByNameAsync(string filename, bool enforceSecurity = false)
        {
            // Returns null for a missing file, a name not ending in ".dplx" or ".dpl", or a file
            // with empty content; all three surface as the same not-found error.
            var layout = ReadLocalLayoutFromFile(filename);

            if (layout == null)
                throw new LayoutFileNotFoundException("100029", filename);

            // Authorisation is checked by layout name after the file is read but before anything
            // on the wall is closed, so a refused user leaves the current layout intact.
            if (enforceSecurity)
                layoutAuthorisationService.AuthoriseOpenLayout(layout.Name);

            // Passed only to history recording. It carries the path and a fresh instance ID; the
            // file text is not kept.
            var localLayoutDto = new LocalLayoutDto
            {
                Filepath = filename,
                ClientWallInstanceId = Guid.NewGuid()
            };

            try
            {
                await OpenLayoutAsync(layout);
                await currentLayoutOperations.RecordOpenLayoutAsync(layout, localLayoutDto);
            }
            catch (AggregateException ex) when (ex.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                // safe to record in layout history (no critical closing exceptions)
                await currentLayoutOperations.RecordOpenLayoutAsync(layout, localLayoutDto);
                throw;
            }
        }

        public async Task OpenServerLayoutAsync(Layout layout, bool enforceSecurity = false)
        {
            // Authorisation happens before the open, so a refusal leaves the wall untouched.
            if (enforceSecurity)
                layoutAuthorisationService.AuthoriseOpenLayout(layout.Name);

            try
            {
                await OpenLayoutAsync(layout);
                // Repository layouts are recorded with no local DTO.
                await currentLayoutOperations.RecordOpenLayoutAsync(layout, null);
            }
            catch (AggregateException ex) when (ex.InnerExceptions.All(x => x is SourceFailedToOpenException))
            {
                // safe to record in layout history (no critical closing exceptions)
                await currentLayoutOperations.RecordOpenLayoutAsync(layout, null);
                throw;
            }
        }

        public async Task OpenLayoutAsync(Layout layout)
        {
            // Use Wait(0) to return a bool indicating success.
            if (!layoutSemaphore.Wait(0)) throw new InvalidSourceOperationException("100051");
            try
            {
                // Callbacks stay off while the wall is torn down and rebuilt. They are switched
                // back on at the bulk update below, and again in finally so a failed open does not
                // leave clients without updates.
                DisableCallbacks();
                IsOpeningLayout = true;

                // The toggle is read once and cached. When the fix is enabled, foreground
                // privileges are taken before any new window opens.
                if (!IsForegroundWindowFixDisabled())
                    foregroundWindowService.StealForegroundWindowPrivileges();

                // Teardown runs in order: banners, then windows, then (when supported)
                // applications.
                await closeBannerOperations.CloseAllBannerAsync();
                await closeWindowOperation.CloseAllWindowsAsync(true);

                // With embedded component applications need to be closed before
                // closing/re-opening windows so that the components are cleared from the wall.
                if (applicationOperationsSupported)
                    await applicationOperations.CloseAllApplicationsAsync();

                // memory found to free up after all windows and applications have been closed
                GC.Collect();
                // Blocks the calling thread until pending finalizers have run, before new windows
                // are created.
                GC.WaitForPendingFinalizers();

                // A null result makes ApplyDesktopTemplateAsync leave the current wall template in
                // place.
                var template = layoutTranslator.LayoutTemplateToTemplate(layout.Template);

                await ApplyDesktopTemplateAsync(template);

                // OpenWindows clears openLayoutExceptions first, so failures left from earlier
                // single-window operations are not reported with this layout. Windows that ended
                // up with no sources are already closed and are not returned.
                var openedWindows = await OpenWindows(layout);

                if (applicationOperationsSupported)
                {
                    // A null Applications list makes the null-conditional comparison false, so it
                    // is skipped like an empty one.
                    if (layout.Applications?.Count > 0)
                    {
                        // Open all the apps during layout opening and apply transitions to the apps once they are 
                        // opened at the very end in ShowApplicationsAsync.
                        var openAppsExceptions = await OpenApplicationsAsync(layout.Applications.Select(x => x.ApplicationId));
                        // Application failures are appended after the window source failures
                        // collected by OpenWindows.
                        openLayoutExceptions.AddRange(openAppsExceptions);
                    }
                }

                // Clients are told all windows closed only now, after the new windows exist. Then
                // callbacks resume, and one bulk update carries every kept window's region instead
                // of one callback per window.
                await callbackHubService.AllWindowsClosedAsync();
                EnableCallbacks();
                await callbackHubService.BulkDisplayRegionUpdateAsync(openedWindows.Select(x => x.Region).ToList());

                // Runs after callbacks are re-enabled, so the application update can reach
                // clients.
                if (applicationOperationsSupported)
                    await applicationOperations.UpdateAllApplicationsAsync();

                // Opening windows and starting transitioning in, off screen, before showing them to reduce resource spike when opening layouts.
                var openWindowTasks = new List<Task>();
                // Each ShowWindowAsync is started without awaiting, so all windows transition in
                // concurrently; WhenAll waits for the last one.
                foreach (var openedWindow in openedWindows)
                {
                    openWindowTasks.Add(openWindowOperation.ShowWindowAsync(openedWindow));
                }
                await Task.WhenAll(openWindowTasks);

                // banners
                await OpenBanners(layout);

                // Start all carousels after applications and windows are opened.
                var carouselTasks = new List<Task>();
                // A window qualifies when its own region or any child region has an active
                // carousel. StartCarouselAsync catches its own source failures, so one failing
                // carousel does not stop the others.
                foreach (var openedWindow in openedWindows.Where(w => w.Region.IsCarouselActive || w.Region.Regions.Any(x => x.IsCarouselActive)))
                {
                    carouselTasks.Add(StartCarouselAsync(openedWindow));
                }

                await Task.WhenAll(carouselTasks);

                // Frames are applied last, after windows, banners and carousels are in place.
                await ApplyWallFrames(layout);

                // Failures are thrown only after every step has run, so a partly failed layout
                // still opens everything it can.
                if (openLayoutExceptions.Any())
                    throw new AggregateException(openLayoutExceptions);
            }
            finally
            {
                // Runs on success and on failure. It releases the semaphore for the next open,
                // clears the flag and re-enables callbacks in case an exception skipped the
                // earlier enable.
                layoutSemaphore.Release(1);
                IsOpeningLayout = false;
                EnableCallbacks();
            }
        }

        /// <summary>
        /// Reuses an existing window for a favourite. It closes the window's sources, tells clients
        /// the old handle closed, updates the region from the translated request, rebuilds the
        /// sources, issues fresh OSD IDs, then shows the window and starts its carousels. It does
        /// not take the layout semaphore.
        /// </summary>
        public async Task SwitchSingleLayoutWindow(IFavouriteDefinition definition, SwitchFavouriteRequest request, IDisplayWindow displayWindow)
        {
            ValueGuard.ThrowIfNull(definition, nameof(definition));
            ValueGuard.ThrowIfNull(request, nameof(request));
            ValueGuard.ThrowIfNull(displayWindow, nameof(displayWindow));

            var switchWindowRequest = layoutTranslator.LayoutWindowToNewWindowRequest(definition.Window);

            // Cleared so only failures from this switch are reported.
            openLayoutExceptions.Clear();

            await closeWindowOperation.CloseWindowSourcesAsync(displayWindow);

            await callbackHubService.WindowClosedAsync(displayWindow.Region.WindowHandle);

            displayRegionService.UpdateDisplayRegion(displayWindow.Region, switchWindowRequest);

            // The maximised state comes from the favourite definition. CreateSingleWindow instead
            // uses the state of the newly opened region.
            await BuildWindowAsync(definition.Window, displayWindow, definition.Window.IsMaximised);

            ResetOsdInstanceIDs(displayWindow);

            await CompleteSingleLayoutWindowOperation(displayWindow);

            // Any collected failure is thrown after the window is shown. The window is closed
            // first only when neither its own region nor any child region holds a source.
            if (openLayoutExceptions.Any())
            {
                // If the source failed to open and there are no sources on the
                // child or parent region then the window is left blank, in
                // this case it is closed down.
                var hasSources = displayWindow.Region.Sources.Any() ||
                    displayWindow.Region.Regions.Any(x => x.Sources.Any());

                if (!hasSources)
                    await closeWindowOperation.CloseWindowAsync(displayWindow.Region.WindowHandle, false);

                throw new AggregateException(openLayoutExceptions);
            }
        }

        /// <summary>
        /// Opens a new window from a favourite definition with the request's placement overrides.
        /// It then gives it fresh OSD IDs, shows it and starts carousels, and anchors it to a named
        /// template cell when LockToRegion is set.
        /// </summary>
        public async Task OpenSingleLayoutWindow(LayoutWindow window, NewFavouriteRequest request)
        {
            openLayoutExceptions.Clear();

            // CreateSingleWindow applies LockToRegion, CliId, RegionName and OpenArea from the
            // request before the window opens.
            var openedWindow = await CreateSingleWindow(window, request);

            ResetOsdInstanceIDs(openedWindow);

            await CompleteSingleLayoutWindowOperation(openedWindow);

            if (request.LockToRegion)
            {
                var cellName = request.RegionName;
                // The template cell lookup and region update run on the UI thread. A blank cell
                // name, or a name with no matching cell, leaves the region's cell info unchanged.
                await wpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
                {
                    if (string.IsNullOrWhiteSpace(cellName))
                        return;

                    var cell = wallTemplateOperations.GetTemplateCellForCellName(cellName);
                    if (cell != null)
                        openedWindow.Region.UpdateTemplateCellInfo(cell.Column, cell.Row);
                });
            }

            if (openLayoutExceptions.Any())
            {
                // If the window was opened and there are no sources on the
                // child or parent region then the window is left blank, in
                // this case it is closed down.
                if (openedWindow != null)
                {
                    var hasSources = openedWindow.Region.Sources.Any() ||
                        openedWindow.Region.Regions.Any(x => x.Sources.Any());

                    if (!hasSources)
                        await closeWindowOperation.CloseWindowAsync(openedWindow.Region.WindowHandle, false);
                }

                throw new AggregateException(openLayoutExceptions);
            }
        }

        /// <summary>
        /// The order matters for clients: the region update is sent first, the window is shown
        /// next, and carousels start last, once everything is open.
        /// </summary>
        private async Task CompleteSingleLayoutWindowOperation(IDisplayWindow displayWindow)
        {
            await callbackHubService.DisplayRegionUpdatedAsync(displayWindow.Region);

            // Open and transition in window before starting any display sources.
            await openWindowOperation.ShowWindowAsync(displayWindow);

            if (displayWindow.Region.IsCarouselActive || displayWindow.Region.Regions.Any(x => x.IsCarouselActive))
                // Start carousels after everything is open.
                await StartCarouselAsync(displayWindow);
        }

        private async Task ApplyWallFrames(Layout layout)
        {
            // A layout origin with no frame model takes the wall's current model with frames
            // disabled, so frames from the previous layout are switched off.
            var wallFrameModel = layoutTranslator.GetFrameModel(layout.Origin);
            
            if (wallFrameModel == null)
            {
                wallFrameModel = frameOperation.GetWallFrameModel();
                wallFrameModel.FramesEnabled = false;
            }
            
            // Layout callbacks are muted only around the frame update and switched back on after
            // it completes.
            callbackHubService.LayoutCallbacksEnabled = false;
            await frameOperation.UpdateWallFrameModel(wallFrameModel);
            callbackHubService.LayoutCallbacksEnabled = true;
        }

        /// <summary>
        /// Called both partway through OpenLayoutAsync and in its finally block; setting the flags
        /// twice has no further effect.
        /// </summary>
        private void EnableCallbacks()
        {
            callbackHubService.WindowCallbacksEnabled = true;
            callbackHubService.ApplicationCallbacksEnabled = true;
        }

        private void DisableCallbacks()
        {
            // Prevent displayregionupdate for each window opened when layout open in progress
            // in order to reduce performance impact when clients connecting mid-layout open.
            callbackHubService.WindowCallbacksEnabled = false;
            // Disable application callbacks to prevent sending unnecessary callbacks while the client is connecting.
            callbackHubService.ApplicationCallbacksEnabled = false;
        }

        /// <summary>
        /// A parent region with an active carousel is started alone, and its child regions are not
        /// checked. Otherwise each active child is started in turn. The region variable tracks the
        /// one being started, so a failure names that region's current source. Example: children A
        /// and B both active, B throws; B's source is reported, and any active children after B are
        /// not started.
        /// </summary>
        private async Task StartCarouselAsync(IDisplayWindow window)
        {
            var region = window.Region;

            try
            {
                if (window.Region.IsCarouselActive)
                {
                    await carouselService.ChangeCarouselStateAsync(window.Region, CarouselState.Start);
                    return;
                }

                foreach (var child in window.Region.Regions.Where(x=> x.IsCarouselActive))
                {
                    region = child;
                    await carouselService.ChangeCarouselStateAsync(child, CarouselState.Start);
                }
            }
            catch (SourceFailedToOpenException)
            {
                // Caught here and added to the shared list rather than thrown, so one failing
                // carousel does not cancel the WhenAll over the others.
                openLayoutExceptions.Add(new SourceFailedToOpenException("100028",
                    new List<string> { region.CurrentSource.Definition.Identity }.ToArray()));
            }
        }
        
        #region Private Methods

        private Layout ReadLocalLayout(LocalLayoutDto layoutDto)
        {
            // Throws for a null DTO and for a layout that reads as null, reporting the DTO's file
            // path.
            ValueGuard.ThrowIfNull(layoutDto, nameof(layoutDto));

            var layout = readLayoutService.ReadLayout(layoutDto);

            if (layout == null)
                throw new LayoutFileNotFoundException("100029", layoutDto.Filepath);

            return layout;
        }

        private Layout ReadLocalLayoutFromFile(string filename)
        {
            ValueGuard.ThrowIfNull(filename, nameof(filename));

            // The extension test uses EndsWith with its default case-sensitive comparison, so
            // "wall.DPLX" returns null like a missing file.
            if (!fileHelper.FileExists(filename) || (!filename.EndsWith(".dplx") && !filename.EndsWith(".dpl")))
                return null;

            var serialisedLayout = fileHelper.ReadAllText(filename);

            if (serialisedLayout.IsNullOrEmpty())
                return null;

            // The file text goes in Xml, so readLayoutService parses content already read here
            // rather than the path.
            var layoutDto = new LocalLayoutDto
            {
                Xml = serialisedLayout,
                Filepath = filename,
                ClientWallInstanceId = Guid.NewGuid()
            };

            return readLayoutService.ReadLayout(layoutDto);
        }

        private async Task ApplyDesktopTemplateAsync(Template template)
        {
            // Null leaves the wall template untouched. A blank template clears it, and any other
            // template replaces it.
            if (template == null)
                return;

            // Just in case somebody passes through a pristine template without ID and name
            if (!template.IsBlank)
                await wallTemplateOperations.SetTemplateAsync(template);
            else
                await wallTemplateOperations.ClearTemplateAsync();
        }

        private async Task<List<SourceFailedToOpenException>> OpenApplicationsAsync(IEnumerable<Guid> applicationIds)
        {
            // Handle exceptions from opening a single component. This prevents a single component failure from
            // stopping the rest of layout from opening and instead lets the layout open each component and report
            // which failed at the end. We also do not rethrow it from here to prevent another layer of aggregate
            // exception when rethrowing in OpenServerLayoutAsync.
            var sourceFailedToOpenExceptions = new List<SourceFailedToOpenException>();
            foreach (var applicationId in applicationIds)
            {
                try
                {
                    // Applications start one at a time in the given order. Only
                    // SourceFailedToOpenException is caught, so any other exception aborts the
                    // remaining starts and the layout open.
                    await applicationOperations.StartApplicationAsync(applicationId);
                }
                catch (SourceFailedToOpenException ex)
                {
                    sourceFailedToOpenExceptions.Add(ex);
                }
            }

            return sourceFailedToOpenExceptions;
        }

        private async Task<List<IDisplayWindow>> OpenWindows(Layout layout)
        {
            var displayWindows = new List<IDisplayWindow>();

            // Clearing here means each full layout open reports only its own failures.
            openLayoutExceptions.Clear();

            // Windows are created one after another in layout order. An exception other than a
            // collected source failure stops the rest from opening.
            foreach (var window in layout.Windows)
            {
                // create a single window with parent and children
                var newWindow = await CreateSingleWindow(window);

                // If there are no sources on the
                // child or parent region then the window is left blank, in
                // this case it is closed down.
                var hasSources = newWindow.Region.Sources.Any() || newWindow.Region.Regions.Any(x => x.Sources.Any());

                // A window whose sources all failed would be blank, so it is closed and left out
                // of the returned list. Its failures stay in openLayoutExceptions.
                if (!hasSources)
                {
                    await closeWindowOperation.CloseWindowAsync(newWindow.Region.WindowHandle, false);
                    continue;
                }

                displayWindows.Add(newWindow);
            }

            return displayWindows;
        }

        private async Task<IDisplayWindow> CreateSingleWindow(LayoutWindow layoutWindow, NewFavouriteRequest request = null)
        {
            ValueGuard.ThrowIfNull(layoutWindow, nameof(layoutWindow));

            var newWindowRequest = layoutTranslator.LayoutWindowToNewWindowRequest(layoutWindow);

            // Request overrides apply only to favourites. LockToRegion sets anchoring, and CliId
            // is used only when positive. An anchored window takes RegionName as its cell;
            // otherwise OpenArea, when given, sets the location. Example: LockToRegion false and
            // OpenArea (10, 20, 300, 200) gives Location Rectangle(10, 20, 300, 200) with no
            // template cell.
            if (request != null)
            {
                newWindowRequest.IsAnchored = request.LockToRegion;

                if (request.CliId > 0)
                    newWindowRequest.CommandLineWindowNumber = request.CliId;

                if (newWindowRequest.IsAnchored)
                    newWindowRequest.TemplateCell = request.RegionName;
                else if (request.OpenArea != null)
                    newWindowRequest.Location = new Rectangle(request.OpenArea.X, request.OpenArea.Y, request.OpenArea.Width, request.OpenArea.Height);
            }

            // start transitioning in and open window
            var newWindow = await openWindowOperation.OpenWindowAsync(newWindowRequest);
            // The maximised state is taken from the region the open operation just created, not
            // from the layout definition.
            await BuildWindowAsync(layoutWindow, newWindow, newWindow.Region.IsMaximised);
            return newWindow;
        }

        private async Task OpenBanners(Layout layout)
        {
            var banners = layout.Banners;

            // Each banner is translated and opened in layout order. Failures here are not
            // collected and propagate out of OpenLayoutAsync.
            foreach (var item in banners)
            {
                var newBannerRequest = await layoutTranslator.LayoutBannerToNewBannerRequest(item);
                await openBannerOperations.OpenBannerAsync(newBannerRequest);
            }
        }

        private async Task BuildWindowAsync(LayoutWindow layoutWindow, IDisplayWindow displayWindow, bool isMaximised)
        {
            ValueGuard.ThrowIfNull(layoutWindow, nameof(layoutWindow));
            ValueGuard.ThrowIfNull(displayWindow, nameof(displayWindow));

            // The window is maximised before its template is applied and its regions are built.
            if (isMaximised)
                await moveWindowOperations.ChangeWindowStateAsync(displayWindow, true);

            var template = layoutTranslator.LayoutTemplateToTemplate(layoutWindow.Template);
            displayWindow.ApplyTemplate(template);

            // With no regions, the window keeps only its template; sources and audio state are
            // untouched.
            if (!layoutWindow.Regions.Any())
                return;

            // A single layout region fills the window's own display region. Several layout regions
            // each become a child region of the window.
            if (layoutWindow.Regions.Count == 1)
            {
                var windowDisplayRegion = layoutTranslator.LayoutRegionToWindowDisplayRegion(layoutWindow.Regions.First(), displayWindow);
                await BuildSources(layoutWindow.Regions.First(), displayWindow, windowDisplayRegion);
            }
            else
            {
                foreach (var layoutRegion in layoutWindow.Regions)
                {
                    var childDisplayRegion = layoutTranslator.LayoutRegionToChildDisplayRegion(layoutRegion, displayWindow);
                    await BuildSources(layoutRegion, displayWindow, childDisplayRegion);
                }
            }

            // With child regions, the parent's audio flag becomes true when any child has audio
            // enabled. Without them, it keeps the value BuildSources set from the current source.
            displayWindow.Region.IsAudioEnabled = displayWindow.Region.Regions.Any() ? displayWindow.Region.Regions.Any(x => x.IsAudioEnabled) : displayWindow.Region.IsAudioEnabled;
        }

        private async Task BuildSources(LayoutRegion layoutRegion, IDisplayWindow window, IDisplayRegion region)
        {
            // sources holds translated layers; sourceNames holds layout names that could not be
            // translated, reported together in one exception.
            var sources = new List<ISourceSchedule>();
            var sourceNames = new List<string>();

            // build a multi-layer source to restore pages, previously disconnected...
            foreach (var layoutSource in layoutRegion.Sources)
            {
                var source = await layoutTranslator.LayoutSourceToSource(layoutSource);
                if (source == null)
                    sourceNames.Add(layoutSource.Name);
                else
                    sources.Add(source);
            }

            // Example: three layout sources where one fails translation gives one
            // SourceFailedToOpenException naming it, and the other two are still opened as layers.
            if (sourceNames.Count != 0)
                openLayoutExceptions.Add(new SourceFailedToOpenException("100028", sourceNames.ToArray()));

            // With nothing translated, the region is left empty; callers then close the window if
            // no other region holds a source.
            if (!sources.Any())
                return;

            try
            {
                // All layers go to the region in one call. The carousel is enabled only when there
                // is more than one layer, so a single source never rotates.
                await regionSourceService.NewSourcesAsync(window, region, sources);

                // start carousel when required
                carouselService.ChangeRegionCarouselState(region, sources.Count > 1);
            }
            catch (SourceFailedToOpenException)
            {
                // Only the first layer's identity is reported. Its transient source is then
                // deleted by definition ID, falling back to Guid.Empty when the definition is
                // missing.
                openLayoutExceptions.Add(new SourceFailedToOpenException("100028",
                    new List<string> { sources.First().Definition.Identity }.ToArray()));
                await closeWindowOperation.DeleteTransientSourceForWindowInError(sources.First()?.Definition?.SourceDefinitionId ?? Guid.Empty);
                return;
            }

            // apply properties to the first layer...
            var firstLayer = layoutRegion.Sources.First();

            foreach (var property in firstLayer.InstanceProperties)
            {
                var sourceProperty = layoutTranslator.LayoutPropertyToSourceProperty(region.Sources.First(), property);
                await sourcePropertiesService.SetSourcePropertyAsync(sourceProperty, true);
            }

            // The region's audio flag mirrors the current source instance, feeding the
            // window-level audio calculation in BuildWindowAsync.
            region.IsAudioEnabled = region.CurrentSource.Instance.IsAudioEnabled;
        }

        private bool IsForegroundWindowFixDisabled()
        {
            // The global config is read once per service instance; later toggle changes are not
            // seen until a new instance is created.
            if (isForegroundWindowFixDisabled == null)
                isForegroundWindowFixDisabled = globalConfigService.GlobalWallConfig.FeatureToggles.DisableForegroundWindowFix;

            return isForegroundWindowFixDisabled.Value;
        }

        /// <summary>
        /// Creates new GUIDs for each OSD's ID on the window and all of its regions. This is 
        /// required so that web clients can treat OSDs on changed windows as new items.
        /// </summary>
        private static void ResetOsdInstanceIDs(IDisplayWindow displayWindow)
        {
            // Covers the window region and all nested regions; regions without an OSD are skipped.
            foreach (var displayRegion in displayWindow.AllDisplayRegionsIncludingNested)
            {
                if (displayRegion.Osd != null)
                {
                    displayRegion.Osd.OsdId = Guid.NewGuid();
                }
            }
        }
        #endregion Private Methods
    }
}
