/*
 * Serves PDF sources by pairing each opened source instance with a Chromium browser control of the
 * PDF type. OpenSourceAsync checks that the file exists, builds the instance with its region,
 * buffer flag and frame colour, reserves a control for it on the UI thread, and records it as
 * open. SetContentAsync later fetches the control for that same instance, wraps it and puts the
 * wrapper into a presenter. Disposal releases the control and empties the wrapper before the base
 * class finishes. All UI-bound steps go through the blocking UI-thread service.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Core.Infrastructure.Internals;
using Core.Utility;
using Server.Core.Interface;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.BrowserControl.Interfaces;
using Server.Provider.BrowserControl.UserControls;
using Server.Provider.PDF.Models;
using Server.Provider.Utility;
using Server.Provider.Utility.Exceptions;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Utility.Services;
using Server.ServiceReference.Services;
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.Models;
using Shared.Sources.Services;

namespace Server.Provider.PDF
{
    public class PdfProvider : ServerProviderBase<PdfProviderConfig, IPdfSourceDefinition, IPdfSourceInstance, IOpenSourceParams>
    {
        private readonly IBrowserControlService browserControlService;
        private readonly IFileBasedProviderInitialiser fileBasedProviderInitialiser;
        private readonly IInternalSignalRHubService internalSignalRHubService;

        public PdfProvider(IBrowserControlService browserControlService,
            ICallbackHubService callbackHubService,
            IFileBasedProviderInitialiser fileBasedProviderInitialiser,
            IInternalSignalRHubService internalSignalRHubService,
            IProviderConfigurationService providerConfigurationService,
            IProviderHwndControlFactory providerHwndControlFactory,
            IProviderSourcePropertyFactory<IPdfSourceDefinition, IPdfSourceInstance> providerSourcePropertyFactory,
            ISourceInstanceRepository sourceInstanceRepository,
            IWallConfigService wallConfigService,
            IWpfUiThreadService wpfUiThreadService) : base(callbackHubService, providerConfigurationService,
            providerHwndControlFactory, providerSourcePropertyFactory, sourceInstanceRepository, wallConfigService,
            wpfUiThreadService)
        {
            this.browserControlService = browserControlService;
            this.fileBasedProviderInitialiser = fileBasedProviderInitialiser;
            this.internalSignalRHubService = internalSignalRHubService;
        }

        public override string ProviderName => "PdfProvider";
        public override bool ProviderSupportsAdding => false;
        public override bool ProviderSupportsCropping => false;
        public override bool ProviderSupportsGlobalMedia => true;

        /// <summary>
        /// Returns false at once if base initialisation fails, so file-based definitions are not
        /// loaded and no config-reload handler is attached.
        /// </summary>
        public override async Task<bool> InitializeAsync()
        {
            if (!await base.InitializeAsync())
            {
                return false;
            }

            // Loads definitions of the concrete PdfSourceDefinition type from this provider's
            // configuration.
            await this.fileBasedProviderInitialiser.InitialiseAsync<PdfSourceDefinition>(this.ProviderConfiguration);
            // Each successful call adds one more handler. The handler is an async lambda, so the
            // hub raising the event does not await the refresh.
            this.internalSignalRHubService.ReloadProviderConfigReceived += async (sender, eventArgs) =>
            {
                await this.RefreshProviderConfig(sender, eventArgs);
            };

            return true;
        }

        public override async Task<IPdfSourceInstance> OpenSourceAsync(IPdfSourceDefinition sourceDefinition, IDisplayRegion targetDisplayRegion, bool isBuffer)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            // A missing file throws before any instance is built, so nothing is reserved or added
            // as open.
            if (!sourceDefinition.Filepath.Exists)
            {
                throw new global::Core.Utility.Exceptions.SourceFailedToOpenException("100003", sourceDefinition.Filepath.FullName);
            }

            // Get the frame colout
            var frameColour = this.GetFrameColourPreset(sourceDefinition.Defaults);

            // Open the PDF
            var pdfSourceInstance = new PdfSourceInstance(sourceDefinition)
            {
                DisplayRegion = targetDisplayRegion,
                IsBuffer = isBuffer,
                FrameColour = frameColour
            };

            // The control is reserved before AddOpenSource, so if reservation throws, the instance
            // is never recorded as open.
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                this.browserControlService.PreallocateBrowserControlForSourceInstance(pdfSourceInstance, BrowserControlType.PDF);
            });

            this.AddOpenSource(pdfSourceInstance);
            return pdfSourceInstance;
        }

        protected override async Task SetContentAsync(ContentPresenter presenter, IPdfSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion)
        {
            ValueGuard.ThrowIfNull(presenter, nameof(presenter));
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            // This is cleared before the UI work, so the instance counts as not buffered even if
            // the UI step then throws.
            sourceInstance.IsBuffer = false;
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                // The hard cast throws InvalidCastException if the service returns any other
                // control type.
                var browserControl = (ChromiumWebBrowserControl)this.browserControlService.GetBrowserControlForSourceInstance(sourceInstance);
                var providerSourceWrapper = new ProviderSourceWrapper { SourceInstance = sourceInstance, Content = browserControl };
                sourceInstance.InitialiseControls(browserControl, providerSourceWrapper);
                // The presenter holds the wrapper rather than the bare control, which ties the
                // content to its source instance.
                presenter.Content = providerSourceWrapper;
            });
        }

        protected override async Task ApplyWindowHandleOperationAsync(ContentPresenter presenter, IPdfSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion, Func<IntPtr, int> windowHandleOperation)
        {
            ValueGuard.ThrowIfNull(presenter, nameof(presenter));
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            // This is written inside the UI-thread lambda and read after the await. That works
            // because the call blocks until the lambda has run.
            var windowHandle = IntPtr.Zero;
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                var window = Window.GetWindow(presenter);
                // The handle comes from the window that hosts the presenter, not from the browser
                // control. A presenter with no window gives IntPtr.Zero.
                windowHandle = window == null ? IntPtr.Zero : new WindowInteropHelper(window).Handle;
            });

            if (windowHandle == IntPtr.Zero)
            {
                throw new WindowHandleOperationFailedException();
            }

            // This runs on the calling thread, not the UI thread, and its int result is discarded.
            windowHandleOperation(windowHandle);
        }

        protected override async Task DisposeOpenSourceAsync(IPdfSourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            // When InitiateDisposal returns false, nothing is released and base disposal is
            // skipped.
            if (!sourceInstance.InitiateDisposal())
            {
                return;
            }

            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                this.browserControlService.HandleBrowserControlDisposalForSourceInstance(sourceInstance);
                if (sourceInstance.ProviderSourceWrapper != null)
                {
                    // This detaches the browser control from the wrapper once the service has
                    // handled that control's disposal.
                    sourceInstance.ProviderSourceWrapper.Content = null;
                }
            });

            // Base disposal runs only after the UI-thread cleanup has finished.
            await base.DisposeOpenSourceAsync(sourceInstance);
        }
    }
}
