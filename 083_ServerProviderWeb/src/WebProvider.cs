/*
 * Shows web page sources in display regions by pairing each source instance with a browser
 * control. Opening a source builds the instance, preallocates its browser control on the UI thread
 * and registers it. A later content call fetches that control and places it in the presenter, and
 * disposal releases it before the base cleanup runs. The browser control type comes from the
 * source definition, falling back to a global setting read in InitializeAsync, so that call must
 * come first.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Core.Infrastructure.Internals;
using Core.Utility;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.BrowserControl.Interfaces;
using Server.Provider.Utility;
using Server.Provider.Utility.Exceptions;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Web.Models;
using Server.ServiceReference.Services;
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.Models;
using Shared.Sources.Services;

namespace Server.Provider.Web
{
    public class WebProvider : ServerProviderBase<WebProviderConfig, IWebSourceDefinition, IWebSourceInstance, IOpenSourceParams>
    {
        private readonly IBrowserControlService browserControlService;
        private readonly IGlobalConfigService globalConfigService;
        private readonly IInternalSignalRHubService internalSignalRHubService;
        /// <summary>
        /// Fallback used by OpenSourceAsync when a definition names no specific control type; it
        /// holds the enum's default value until InitializeAsync assigns it.
        /// </summary>
        private BrowserControlType globalBrowserControlType;

        public WebProvider(IBrowserControlService browserControlService, ICallbackHubService callbackHubService, IGlobalConfigService globalConfigService, IInternalSignalRHubService internalSignalRHubService, IProviderConfigurationService providerConfigurationService, IProviderHwndControlFactory providerHwndControlFactory, IProviderSourcePropertyFactory<IWebSourceDefinition, IWebSourceInstance> providerSourcePropertyFactory, ISourceInstanceRepository sourceInstanceRepository, IWallConfigService wallConfigService, IWpfUiThreadService wpfUiThreadService) : base(callbackHubService, providerConfigurationService, providerHwndControlFactory, providerSourcePropertyFactory, sourceInstanceRepository, wallConfigService, wpfUiThreadService)
        {
            this.browserControlService = browserControlService;
            this.globalConfigService = globalConfigService;
            this.internalSignalRHubService = internalSignalRHubService;
        }

        public override string ProviderName => "WebProvider";
        public override bool ProviderSupportsAdding => true;
        public override bool ProviderSupportsGlobalMedia => true;
        public override bool ProviderSupportsCropping => false;

        public override async Task<bool> InitializeAsync()
        {
            this.globalBrowserControlType = this.globalConfigService.GlobalWallConfig.BrowserConfiguration.BrowserControlType;
            // The handler is added on every call, so calling InitializeAsync twice makes each
            // reload event run RefreshProviderConfig twice.
            this.internalSignalRHubService.ReloadProviderConfigReceived += async (sender, eventArgs) => await RefreshProviderConfig(sender, eventArgs);
            return await base.InitializeAsync();
        }

        public override async Task<IWebSourceInstance> OpenSourceAsync(IWebSourceDefinition sourceDefinition, IDisplayRegion targetDisplayRegion, bool isBuffer)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            var frameColor = this.GetFrameColourPreset(sourceDefinition.Defaults);

            var webSourceInstance = new WebSourceInstance(sourceDefinition)
            {
                DisplayRegion = targetDisplayRegion,
                IsBuffer = isBuffer,
                FrameColour = frameColor
            };

            // Browser controls are WPF elements, so they are created on the UI thread, and the
            // await ensures the control exists before the instance is registered and returned.
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                // A definition set to Edge gets Edge whatever the global setting is; any value
                // outside the three listed falls back to the global type.
                var browserControlType = sourceDefinition.BrowserControlType switch
                {
                    DefinitionBrowserControlType.Chromium => BrowserControlType.Chromium,
                    DefinitionBrowserControlType.Edge => BrowserControlType.Edge,
                    DefinitionBrowserControlType.Legacy => BrowserControlType.Legacy,
                    _ => this.globalBrowserControlType
                };
                // AbsoluteUri throws for a relative Uri, so a definition with a relative address
                // fails here before the instance is registered.
                this.browserControlService.PreallocateBrowserControlForSourceInstance(webSourceInstance, browserControlType, sourceDefinition.Uri.AbsoluteUri);
            });

            // Reached only when preallocation succeeds, so an instance whose control could not be
            // created is never tracked.
            this.AddOpenSource(webSourceInstance);

            return webSourceInstance;
        }

        protected override async Task SetContentAsync(ContentPresenter presenter, IWebSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion)
        {
            ValueGuard.ThrowIfNull(presenter, nameof(presenter));
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            // Once content is set, the instance stops being a buffer, whatever was passed to
            // OpenSourceAsync.
            sourceInstance.IsBuffer = false;

            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                // Takes the control preallocated in OpenSourceAsync and puts it in the host before
                // the host is placed in the presenter.
                sourceInstance.NordeviaBrowserControl = this.browserControlService.GetBrowserControlForSourceInstance(sourceInstance);
                sourceInstance.BrowserControlHost.Content = sourceInstance.NordeviaBrowserControl;
                presenter.Content = sourceInstance.BrowserControlHost;
            });
        }

        protected override async Task ApplyWindowHandleOperationAsync(ContentPresenter presenter, IWebSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion, Func<IntPtr, int> windowHandleOperation)
        {
            ValueGuard.ThrowIfNull(presenter, nameof(presenter));
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            // Declared outside the lambda so the handle read on the UI thread can be checked after
            // the await.
            var windowHandle = IntPtr.Zero;
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                var window = Window.GetWindow(presenter);
                // A presenter not yet attached to a window gives a null window and a zero handle,
                // and so does a window whose native handle has not been created yet; both lead to
                // the exception below.
                windowHandle = window == null ? IntPtr.Zero : new WindowInteropHelper(window).Handle;
            });

            if (windowHandle == IntPtr.Zero)
            {
                throw new WindowHandleOperationFailedException();
            }

            // Runs on the calling thread rather than the UI thread, and the operation's int result
            // is discarded.
            windowHandleOperation(windowHandle);
        }

        protected override async Task DisposeOpenSourceAsync(IWebSourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            // When this returns false, the browser control release and the base cleanup are both
            // skipped.
            if (!sourceInstance.InitiateDisposal())
            {
                return;
            }

            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                // The control is released first, then the host's reference to it is cleared; base
                // disposal runs only after both finish on the UI thread.
                this.browserControlService.HandleBrowserControlDisposalForSourceInstance(sourceInstance);
                sourceInstance.BrowserControlHost.Content = null;
            });
            
            await base.DisposeOpenSourceAsync(sourceInstance);
        }
    }
}
