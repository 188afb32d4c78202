/*
 * Adapts Quant sources to the server's generic provider pipeline. It opens source instances
 * through the open-sources repository and registers them with the base class. It then waits for
 * each instance's splash screen before collapsing the presenter. It also exposes the hosting
 * window's native handle to callers and tears instances down again. Initialization refuses to
 * start for one dongle type and otherwise subscribes to config reloads after the base class
 * succeeds. Pinning goes to the aggregated repository and carousel preloading to the open-sources
 * repository.
 */
using Core.Infrastructure.Internals;
using Core.Utility;
using Diagnostics.Logging;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.Quant.Models;
using Server.Provider.Quant.Services;
using Server.Provider.Utility;
using Server.Provider.Utility.Exceptions;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.Interfaces;
using Server.ServiceReference.Services;
using Server.WebAPI.InternalInterface.Services;
using Shared.Licensing.Interface;
using Shared.Sources.Services;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Shared.Sources.Models;

namespace Server.Provider.Quant
{
    /// <summary>
    /// The generic arguments bind the base pipeline to the Quant config, definition, instance and
    /// open-parameter types. IQuantOperationsProvider adds carousel preloading.
    /// </summary>
    public class QuantProvider : ServerProviderBase<QuantProviderConfig, IQuantSourceDefinition, IQuantSourceInstance, IOpenSourceParams>, IQuantOperationsProvider
    {
        #region Constructors

        /// <summary>
        /// Seven services go straight to the base class. The SignalR hub, both Quant repositories
        /// and licensing are kept here for initialization, opening, disposal and pinning.
        /// </summary>
        public QuantProvider(
            ICallbackHubService callbackHubService,
            IInternalSignalRHubService internalSignalRHubService,
            IQuantAggregatedRepository quantAggregatedRepository,
            IQuantOpenSourcesRepository quantOpenSourcesRepository,
            IProviderConfigurationService providerConfigurationService,
            IProviderSourcePropertyFactory<IQuantSourceDefinition, IQuantSourceInstance> providerSourcePropertyFactory,
            IProviderHwndControlFactory providerHwndControlFactory,
            ISourceInstanceRepository sourceInstanceRepository,
            IWallConfigService wallConfigService,
            IWpfUiThreadService wpfUiThreadService,
            ILicensing licensing)
            : base(callbackHubService, providerConfigurationService, providerHwndControlFactory, providerSourcePropertyFactory, sourceInstanceRepository, wallConfigService, wpfUiThreadService)
        {
            this.internalSignalRHubService = internalSignalRHubService;
            this.quantAggregatedRepository = quantAggregatedRepository;
            this.quantOpenSourcesRepository = quantOpenSourcesRepository;
            this.licensing = licensing;
        }

        #endregion

        #region Properties, Indexers

        /// <summary>
        /// This is the same string the registration uses as the component name, so a lookup by name
        /// and the provider's reported name match.
        /// </summary>
        public override string ProviderName => nameof(QuantProvider);

        #region Overrides of ServerProviderBase

        /// <summary>
        /// These three flags tell the base pipeline that Quant sources can't be added, cropped or
        /// used as global media.
        /// </summary>
        public override bool ProviderSupportsAdding => false;

        public override bool ProviderSupportsCropping => false;

        public override bool ProviderSupportsGlobalMedia => false;

        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// Subscribed to in InitializeAsync to hear config-reload requests.
        /// </summary>
        private readonly IInternalSignalRHubService internalSignalRHubService;

        /// <summary>
        /// Target of PinSourceAsync and UnpinSourceAsync.
        /// </summary>
        private readonly IQuantAggregatedRepository quantAggregatedRepository;

        /// <summary>
        /// Opens, carousel-preloads and cleans up source instances.
        /// </summary>
        private readonly IQuantOpenSourcesRepository quantOpenSourcesRepository;

        /// <summary>
        /// Queried for the dongle type at the start of every InitializeAsync call.
        /// </summary>
        private readonly ILicensing licensing;

        /// <summary>
        /// Returns false for one dongle type or when base initialization fails. The licence check
        /// comes first, so in that case the base class is never initialized.
        /// </summary>
        public override async Task<bool> InitializeAsync()
        {
            if (licensing.GetDongleType() == Shared.Licensing.Interface.DongleType.Pro1520SrTrio)
                return false;

            if (!await base.InitializeAsync())
            {
                return false;
            }

            // The handler is added only after base initialization succeeds, and each successful
            // call adds another one. The async lambda returns nothing to the event, so exceptions
            // from RefreshProviderConfig never reach the code raising
            // ReloadProviderConfigReceived.
            internalSignalRHubService.ReloadProviderConfigReceived += async (sender, eventArgs) => await RefreshProviderConfig(sender, eventArgs);

            return true;
        }
        
        /// <summary>
        /// The frame colour is read from the definition's defaults before opening, so the instance
        /// carries it before AddOpenSource hands it to the base class.
        /// </summary>
        public override async Task<IQuantSourceInstance> OpenSourceAsync(IQuantSourceDefinition sourceDefinition, IDisplayRegion targetDisplayRegion, bool isBuffer)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            Color frameColour = GetFrameColourPreset(sourceDefinition.Defaults);

            var sourceInstance = quantOpenSourcesRepository.OpenSource(sourceDefinition);

            sourceInstance.FrameColour = frameColour;

            AddOpenSource(sourceInstance);

            // All work above runs synchronously. Yielding turns the return into a continuation, so
            // the caller receives a task that has not yet completed.
            await Task.Yield();

            return sourceInstance;
        }

        /// <summary>
        /// Nothing is placed into the presenter directly. The instance's splash screen is started,
        /// and a PropertyChanged handler collapses the presenter once SplashScreenInitiated turns
        /// true. All of this runs inside the UI-thread service.
        /// </summary>
        protected override async Task SetContentAsync(ContentPresenter presenter, IQuantSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion)
        {
            ValueGuard.ThrowIfNull(presenter, nameof(presenter));
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            await WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {

                // Collapses the presenter; any failure here is logged and swallowed rather than
                // rethrown.
                void AddContent(QuantSourceWindowLayoutPair quantSourceWindowLayoutPair)
                {
                    try
                    {
                        presenter.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    catch (Exception ex)
                    {
                        NativeDiagnostics.Exception(ex, nameof(AddContent));
                    }
                }

                try
                {
                    sourceInstance.InitiateSplashScreen();
                    // The outer try covers only starting the splash screen and subscribing.
                    // Exceptions raised later inside this handler go to whoever raises
                    // PropertyChanged.
                    sourceInstance.PropertyChanged += delegate (object sender, EventArgsPropertyChanged<IQuantSourceInstance>
                    eventArgs)
                    {
                        #region  QuantSourceWindowLayoutPair

                        // SplashScreenInitiated is nullable, so the null check guards the cast and
                        // null counts as not initiated. Setting it back to false afterwards means
                        // a later notification doesn't collapse the presenter again.
                        if (eventArgs.Target.SplashScreenInitiated is not null && (bool)eventArgs.Target.SplashScreenInitiated)
                        {
                            try
                            {
                                AddContent(eventArgs.Target.QuantSourceWindowLayoutPair);
                                eventArgs.Target.SplashScreenInitiated = false;
                            }
                            catch (Exception exception)
                            {

                                NativeDiagnostics.Exception(exception, nameof(QuantSourceInstance.QuantSourceWindowLayoutPair));
                                // Logged and rethrown to the code that raised PropertyChanged.
                                throw;
                            }

                        }

                        #endregion
                    };
                }
                catch (Exception ex)
                {
                    NativeDiagnostics.Exception(ex, nameof(UiRunOnUiThreadWithResultAsync));
                }
            });
        }

        /// <summary>
        /// A WPF Window may only be touched on its dispatcher thread, so the handle is captured
        /// into a local inside the UI-thread call. The operation runs after that call has finished.
        /// </summary>
        protected override async Task ApplyWindowHandleOperationAsync(ContentPresenter presenter, IQuantSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion, Func<IntPtr, int> windowHandleOperation)
        {
            ValueGuard.ThrowIfNull(presenter, nameof(presenter));
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

            var windowHandle = IntPtr.Zero;
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                var window = Window.GetWindow(presenter);
                windowHandle = window == null ? IntPtr.Zero : new WindowInteropHelper(window).Handle;
            });

            // Zero comes back when the presenter isn't inside a Window or when the window's handle
            // hasn't been created yet. That case throws WindowHandleOperationFailedException
            // instead of passing zero to the operation.
            if (windowHandle == IntPtr.Zero)
            {
                throw new WindowHandleOperationFailedException();
            }

            // The int returned by the operation is discarded.
            windowHandleOperation(windowHandle);
        }

        /// <summary>
        /// Cleanup runs only when InitiateDisposal returns true. Otherwise the method returns
        /// without touching the repository or the base class.
        /// </summary>
        protected override async Task DisposeOpenSourceAsync(IQuantSourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

            if (!sourceInstance.InitiateDisposal())
            {
                return;
            }

            // Only OverflowException and FormatException from CleanUpSource are logged and
            // swallowed, and base disposal then still runs. Any other exception propagates and
            // skips base disposal.
            try
            {
                quantOpenSourcesRepository.CleanUpSource(sourceInstance);
            }
            catch (OverflowException ex)
            {
                NativeDiagnostics.Exception(ex, nameof(DisposeOpenSourceAsync));
            }
            catch (FormatException ex)
            {
                NativeDiagnostics.Exception(ex, nameof(DisposeOpenSourceAsync));
            }

            await base.DisposeOpenSourceAsync(sourceInstance);
        }

        #region IQuantOperationsProvider

        /// <summary>
        /// Opens the source with the buffer flag set to true, then hands the new instance to the
        /// repository's CarouselPreload.
        /// </summary>
        public async Task CarouselPreloadAsync(IQuantSourceDefinition quantSourceDefinition, IDisplayRegion targetDisplayRegion)
        {
            ValueGuard.ThrowIfNull(quantSourceDefinition, nameof(quantSourceDefinition));

            var quantSourceInstance = await OpenSourceAsync(quantSourceDefinition, null, targetDisplayRegion, true);
            quantOpenSourcesRepository.CarouselPreload(quantSourceInstance);
        }
        #endregion

        #region IAggregatedSourceFeed

        /// <summary>
        /// The as-cast yields null for any definition that isn't a Quant definition, so such a
        /// definition fails the guard before reaching the repository.
        /// </summary>
        public override async Task PinSourceAsync(ISourceDefinition sourceDefinition)
        {
            var quantSourceDefinition = sourceDefinition as IQuantSourceDefinition;
            ValueGuard.ThrowIfNull(quantSourceDefinition, nameof(quantSourceDefinition));

            await quantAggregatedRepository.PinSourceAsync(quantSourceDefinition);
        }

        /// <summary>
        /// Same cast-and-guard rule as PinSourceAsync, applied before unpinning.
        /// </summary>
        public override async Task UnpinSourceAsync(ISourceDefinition definition)
        {
            var quantSourceInfo = definition as IQuantSourceDefinition;
            ValueGuard.ThrowIfNull(quantSourceInfo, nameof(quantSourceInfo));

            await quantAggregatedRepository.UnpinSourceAsync(quantSourceInfo);
        }

        #endregion

        /// <summary>
        /// Runs the function through the blocking UI-thread service and carries its return value
        /// out through a captured local. That local stays default(T) unless the delegate assigns
        /// it.
        /// </summary>
        private async Task<T> UiRunOnUiThreadWithResultAsync<T>(Func<T> function)
        {
            var result = default(T);
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() => result = function());
            return result;
        }

        #endregion
    }
}
