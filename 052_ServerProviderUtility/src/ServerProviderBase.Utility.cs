/*
 * Provides the shared base for server providers that open sources into WPF content, holding the
 * injected services and the provider configuration loaded by InitializeAsync and replaced by
 * RefreshProviderConfig. Untyped ICommandDispatcher and IProviderCommands calls are cast to the
 * generic definition, instance and parameter types, then passed to overridable members or to the
 * property factory. ProcessAddedSource wires delegates on a definition so that creating an
 * instance runs OpenSourceInternalAsync and then the derived OpenSourceAsync. AddOpenSource
 * registers an opened instance with a CleanUpSource delegate that removes it from the repository
 * and disposes it. Control_Closed runs that cleanup when a hosting control unloads, then detaches
 * itself from the control's Unloaded event. Controls are found or created inside
 * WpfUiThreadService.RunOnUiThreadBlockingAsync.
 */
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Exceptions;
using Diagnostics.Logging;
using NativeAPIs.Shared.Vfx.Interfaces;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Models;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.Utility.Exceptions;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.Interfaces;
using Server.WebAPI.InternalInterface.Services;
using Server.WebAPI.Interface.Models.SourceProperties;
using Shared.Licensing.Interface;
using Shared.Sources.Models;
using Shared.Sources.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Server.Provider.Utility
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Server.Domain.Models.Defaults.Interface;

    public abstract partial class ServerProviderBase<TProviderConfiguration, TSourceDefinition, TSourceInstance, TOpenSourceParams>
    {
        /// <summary>
        /// Set only by the longer constructor and null otherwise;
        /// PerformLicenseCheckForIncomingStreams and the stream count helpers dereference them
        /// without a check, so a provider that calls those must be built through that constructor.
        /// </summary>
        private readonly IIncomingStreamTracker? incomingStreamTracker;
        private readonly ILicensing? licensing;

        /// <summary>
        /// Every IProviderCommands property call ends here after its argument has been cast to this
        /// provider's definition or instance type.
        /// </summary>
        private readonly IProviderSourcePropertyFactory<TSourceDefinition, TSourceInstance> providerSourcePropertyFactory;
        /// <summary>
        /// Read only by CreateProviderHWndControl, which asks it for a new control each time no
        /// reusable one is found.
        /// </summary>
        private readonly IProviderHwndControlFactory providerHwndControlFactory;
        /// <summary>
        /// Read by GetFrameColourPreset, which takes the wall frame colour as the lowest-priority
        /// default.
        /// </summary>
        private readonly IWallConfigService wallConfigService;

        /// <summary>
        /// Runs the shorter constructor first, which sets all shared services, then adds licensing
        /// and the stream tracker.
        /// </summary>
        protected ServerProviderBase(
            ICallbackHubService callbackHubService,
            IIncomingStreamTracker incomingStreamTracker,
            ILicensing licensing,
            IProviderConfigurationService providerConfigurationService,
            IProviderHwndControlFactory providerHwndControlFactory,
            IProviderSourcePropertyFactory<TSourceDefinition, TSourceInstance> providerSourcePropertyFactory,
            ISourceInstanceRepository sourceInstanceRepository,
            IWallConfigService wallConfigService,
            IWpfUiThreadService wpfUiThreadService)
            : this(
                  callbackHubService,
                  providerConfigurationService,
                  providerHwndControlFactory,
                  providerSourcePropertyFactory,
                  sourceInstanceRepository,
                  wallConfigService,
                  wpfUiThreadService)
        {
            this.licensing = licensing;
            this.incomingStreamTracker = incomingStreamTracker;
        }

        /// <summary>
        /// ProviderConfiguration is not assigned here; it stays null until InitializeAsync runs, so
        /// members that read it must not be used before that.
        /// </summary>
        protected ServerProviderBase(
            ICallbackHubService callbackHubService,
            IProviderConfigurationService providerConfigurationService,
            IProviderHwndControlFactory providerHwndControlFactory,
            IProviderSourcePropertyFactory<TSourceDefinition, TSourceInstance> providerSourcePropertyFactory,
            ISourceInstanceRepository sourceInstanceRepository,
            IWallConfigService wallConfigService,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.providerSourcePropertyFactory = providerSourcePropertyFactory;
            this.providerHwndControlFactory = providerHwndControlFactory;
            this.wallConfigService = wallConfigService;

            CallbackHubService = callbackHubService;
            ProviderConfigurationService = providerConfigurationService;
            WpfUiThreadService = wpfUiThreadService;
            SourceInstanceRepository = sourceInstanceRepository;
        }

        public abstract string ProviderName { get; }

        public abstract bool ProviderSupportsAdding { get; }

        public abstract bool ProviderSupportsCropping { get; }

        public abstract bool ProviderSupportsGlobalMedia { get; }

        protected ICallbackHubService CallbackHubService { get; }

        protected IProviderConfigurationService ProviderConfigurationService { get; }

        protected ISourceInstanceRepository SourceInstanceRepository { get; }

        protected IWpfUiThreadService WpfUiThreadService { get; }

        /// <summary>
        /// Falls back to TimeSpan.Zero when the configuration type does not implement
        /// ICarouselBufferSupportedProviderConfig, so providers without buffering report no buffer
        /// rather than failing.
        /// </summary>
        protected TimeSpan DefaultCarouselBuffer => ProviderConfiguration is ICarouselBufferSupportedProviderConfig carouselBufferSupportedProviderConfig
        ? carouselBufferSupportedProviderConfig.DefaultCarouselBuffer
        : TimeSpan.Zero;

        /// <summary>
        /// Dereferences ProviderConfiguration on each read, so it only works after InitializeAsync
        /// has loaded the configuration.
        /// </summary>
        protected TimeSpan DefaultCarouselDuration => ProviderConfiguration.DefaultCarouselDuration;

        /// <summary>
        /// Replaced as a whole object by InitializeAsync and RefreshProviderConfig; getters and
        /// delegates that read it later see the newest configuration.
        /// </summary>
        protected TProviderConfiguration ProviderConfiguration { get; private set; }

        /// <summary>
        /// Loads the configuration and reports false when it is disabled; the configuration stays
        /// assigned even then, so an override can call this first and stop its own setup on false.
        /// </summary>
        public virtual async Task<bool> InitializeAsync()
        {
            ProviderConfiguration = ProviderConfigurationService.GetConfiguration<TProviderConfiguration>();

            if (!ProviderConfiguration.IsEnabled)
            {
                NativeDiagnostics.Log($"{ProviderName} is disabled via configuration, aborting initialisation");
                // The completed task is awaited only to return the value inside the async method;
                // nothing runs asynchronously here.
                return await Task.FromResult(false);
            }

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Has the sender and EventArgs shape of an event handler, so it can be attached to a
        /// change notification; it swaps in a freshly fetched configuration.
        /// </summary>
        public async Task RefreshProviderConfig(object sender, EventArgs e)
        {
            ProviderConfiguration = await ProviderConfigurationService.RefreshConfiguration<TProviderConfiguration>();
        }

        /// <inheritdoc />
        public bool GetBoolDefaultProperty(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults, ISourceDefaults sourceDefaults, DefaultTypes type)
        {
            // Resolution runs source, then parent, then provider: for example, if the source lacks
            // the type but the parent has it, the parent value wins. A key mapped to null counts
            // as missing, and a stored default of another property class fails the cast with
            // InvalidCastException.
            if (sourceDefaults.Defaults.ContainsKey(type))
            {
                IPropertyDefault? sourceTypedProp = sourceDefaults.Defaults[type];
                if (sourceTypedProp != null)
                {
                    return ((BoolPropertyDefault)sourceTypedProp).DefaultValue;
                }
            }

            // parentDefaults may be null, which skips straight to the provider defaults; the
            // provider lookup uses the indexer without a ContainsKey check, so the provider
            // defaults must contain the type.
            var parentTypedProp = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

            // This next check keeps running checks until we run this until we reach the base source
            // at which point the parent defaults may still not be set so we then use the provider default
            return parentTypedProp != null
                ? ((BoolPropertyDefault)parentTypedProp).DefaultValue
                : ((BoolPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;
        }

        /// <inheritdoc />
        public T GetEnumDefaultProperty<T>(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults, ISourceDefaults sourceDefaults, DefaultTypes type)
            where T : Enum, IConvertible
        {
            // Same source, parent, provider order as GetBoolDefaultProperty. The value is routed
            // through object because a generic T cannot be cast directly, so the stored value's
            // runtime type must be T or the unboxing throws InvalidCastException.
            if (sourceDefaults.Defaults.ContainsKey(type))
            {
                IPropertyDefault? sourceTypedProp = sourceDefaults.Defaults[type];
                if (sourceTypedProp != null)
                {
                    return (T)(object)((EnumPropertyDefault)sourceTypedProp).DefaultValue;
                }
            }

            var parentTypedProp = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

            // This next check keeps running checks until we run this until we reach the base source
            // at which point the parent defaults may still not be set so we then use the provider default
            return parentTypedProp != null
                ? (T)(object)((EnumPropertyDefault)parentTypedProp).DefaultValue
                : (T)(object)((EnumPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;
        }

        /// <inheritdoc />
        public int GetIntDefaultProperty(ISourceDefaults providerDefaults, ISourceDefaults? parentDefaults, ISourceDefaults sourceDefaults, DefaultTypes type)
        {
            // Same lookup order as the other typed getters; each level's stored default must be an
            // IntPropertyDefault.
            if (sourceDefaults.Defaults.ContainsKey(type))
            {
                IPropertyDefault? sourceTypedProp = sourceDefaults.Defaults[type];
                if (sourceTypedProp != null)
                {
                    return ((IntPropertyDefault)sourceTypedProp).DefaultValue;
                }
            }

            var parentTypedProp = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

            // This next check keeps running checks until we run this until we reach the base source
            // at which point the parent defaults may still not be set so we then use the provider default
            return parentTypedProp != null
                ? ((IntPropertyDefault)parentTypedProp).DefaultValue
                : ((IntPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;
        }

        /// <inheritdoc />
        public Color GetColourDefaultProperty(ISourceDefaults providerDefaults, ISourceDefaults parentDefaults, ISourceDefaults sourceDefaults, DefaultTypes type)
        {
            // Same lookup order; GetFrameColourPreset relies on it with a null parent so that only
            // the source and a synthetic provider level take part.
            if (sourceDefaults.Defaults.ContainsKey(type))
            {
                IPropertyDefault? sourceTypedProp = sourceDefaults.Defaults[type];
                if (sourceTypedProp != null)
                {
                    return ((ColourPropertyDefault)sourceTypedProp).DefaultValue;
                }
            }

            var parentTypedProp = parentDefaults != null && parentDefaults.Defaults.ContainsKey(type) ? parentDefaults.Defaults[type] : null;

            // This next check keeps running checks until we run this until we reach the base source
            // at which point the parent defaults may still not be set so we then use the provider default.
            return parentTypedProp != null
                ? ((ColourPropertyDefault)parentTypedProp).DefaultValue
                : ((ColourPropertyDefault)providerDefaults.Defaults[type]).DefaultValue;
        }

        /// <inheritdoc />
        public Color GetFrameColourPreset(ISourceDefaults sourceDefaults)
        {
            // Builds a one-entry provider level from the wall frame colour and passes no parent,
            // so a FrameColour set on the source wins; otherwise the wall colour is returned,
            // since the synthetic level always contains that key.
            SourceDefaultBase defaults = new();
            defaults.Defaults[DefaultTypes.FrameColour] = new ColourPropertyDefault(wallConfigService.WallConfig.FrameModel.WallFrameColour);
            return GetColourDefaultProperty(defaults, null, sourceDefaults, DefaultTypes.FrameColour);
        }

        /// <summary>
        /// Registers an opened instance; the cleanup delegate captures this provider, so cleanup
        /// always goes through this provider's repository and DisposeOpenSourceAsync.
        /// </summary>
        protected void AddOpenSource(TSourceInstance sourceInstance)
        {
            // Always set before adding to repository, to ensure it doesn't control when this is called
            sourceInstance.CleanUpSource = () => this.CleanUpSourceAsync(sourceInstance);

            // Once it is added, CleanUpSourceAsync can find and remove the instance; an instance
            // never added here is ignored by that cleanup.
            this.SourceInstanceRepository.AddSourceInstance(sourceInstance);
        }

        /// <summary>
        /// Pinning is opt-in: providers that support it override this and UnpinSourceAsync, and any
        /// other provider throws here.
        /// </summary>
        public virtual Task PinSourceAsync(ISourceDefinition definition)
        {
            throw new NotImplementedException("Provider does not support pinned sources");
        }

        public virtual Task UnpinSourceAsync(ISourceDefinition definition)
        {
            throw new NotImplementedException("Provider does not support pinned sources");
        }

        /// <summary>
        /// Called by OpenSourceInternalAsync when no open parameters are supplied, and the only
        /// open path that every provider must implement.
        /// </summary>
        public abstract Task<TSourceInstance> OpenSourceAsync(TSourceDefinition sourceDefinition, IDisplayRegion targetDisplayRegion, bool isBuffer);

        //This is kind of a hack to for optional calls with possible parameters.
        public virtual Task<TSourceInstance> OpenSourceAsync(TSourceDefinition sourceDefinition, TOpenSourceParams openSourceParams, IDisplayRegion targetDisplayRegion, bool isBuffer)
        {
            // Reached only when OpenSourceInternalAsync receives non-null parameters and the
            // derived provider has not overridden this overload.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Instances belonging to another provider type are rejected with ArgumentException before
        /// the typed SetContentAsync runs.
        /// </summary>
        async Task ICommandDispatcher.SetContentAsync(ContentPresenter contentPresenter, ISourceInstance sourceInstance, IDisplayRegion targetDisplayRegion)
        {
            if (sourceInstance is not TSourceInstance tSource)
            {
                throw new ArgumentException("Invalid SourceInstance type", nameof(sourceInstance));
            }

            await SetContentAsync(contentPresenter, tSource, targetDisplayRegion);
        }

        /// <summary>
        /// Same type gate as SetContentAsync; the window handle operation itself is applied by the
        /// derived provider.
        /// </summary>
        async Task ICommandDispatcher.ApplyWindowHandleOperationAsync(ContentPresenter contentPresenter, ISourceInstance sourceInstance, IDisplayRegion targetDisplayRegion, Func<IntPtr, int> windowHandleOperation)
        {
            if (sourceInstance is not TSourceInstance tSource)
            {
                throw new ArgumentException("Invalid SourceInstance type", nameof(sourceInstance));
            }

            await ApplyWindowHandleOperationAsync(contentPresenter, tSource, targetDisplayRegion, windowHandleOperation);
        }

        /// <summary>
        /// Seeking is opt-in; the completed task is awaited only so the method stays async, and the
        /// exception then fails the returned task.
        /// </summary>
        protected virtual async Task SeekSourceAsync(TSourceInstance sourceInstance, double rate, long startTime)
        {
            await Task.FromResult(0);
            throw new NotImplementedException();
        }

        async Task ICommandDispatcher.SeekSourceAsync(ISourceInstance sourceInstance, double rate, long startTime)
        {
            // GetTypedSourceInstance throws ArgumentException for an instance of a foreign type.
            var typedSource = GetTypedSourceInstance(sourceInstance);

            if (typedSource == null)
            {
                throw new InvalidSourceOperationException("Invalid SourceInstance type", nameof(sourceInstance));
            }

            await SeekSourceAsync(typedSource, rate, startTime);
        }

        /// <summary>
        /// A definition of the wrong type throws ArgumentException in GetTypedSourceDefinition
        /// before the typed hook runs.
        /// </summary>
        void ICommandDispatcher.ProcessAddedSource(ISourceDefinition sourceDefinition)
        {
            var typedSource = GetTypedSourceDefinition(sourceDefinition);
            this.ProcessAddedSource(typedSource);
        }

        /// <summary>
        /// Wires the definition to this provider so that the caller can create instances through
        /// the definition's delegates without knowing the provider type.
        /// </summary>
        protected virtual void ProcessAddedSource(TSourceDefinition sourceDefinition)
        {
            // Only GetNewInstanceAsync is tested, so when it is already set, all three delegates
            // are kept and a repeated add does not rebind the definition.
            if (sourceDefinition.GetNewInstanceAsync == null)
            {
                // A parameters object of the wrong type fails at this cast with
                // InvalidCastException; a null one passes through and selects the OpenSourceAsync
                // overload that takes no parameters.
                sourceDefinition.GetNewInstanceAsync = async (openSetting, region, isBuffer) =>
                    await OpenSourceInternalAsync(sourceDefinition, (TOpenSourceParams)openSetting, region, isBuffer);
                // These lambdas read the properties when invoked, not when wired, so values from a
                // refreshed configuration are picked up without rewiring.
                sourceDefinition.GetDefaultCarouselBuffer = () => DefaultCarouselBuffer;
                sourceDefinition.GetDefaultCarouselDuration = () => DefaultCarouselDuration;
            }
        }

        /// <summary>
        /// Casts and forwards to the typed hook, which does nothing unless overridden.
        /// </summary>
        void ICommandDispatcher.ProcessDeletedSource(ISourceDefinition sourceDefinition)
        {
            var typedSource = GetTypedSourceDefinition(sourceDefinition);
            this.ProcessDeletedSource(typedSource);
        }

        /// <summary>
        /// GetTypedSourceInstance throws for a foreign instance before any conversion.
        /// </summary>
        async Task<string> ICommandDispatcher.ConvertOsdVariableString(ISourceInstance sourceInstance, string osdString)
        {
            var typedSource = GetTypedSourceInstance(sourceInstance);
            return await ConvertOsdVariableString(typedSource, osdString);

        }

        /// <summary>
        /// Default returns the string unchanged, which matches the empty list of supported
        /// variables from GetSupportedOsdVariables.
        /// </summary>
        protected virtual async Task<string> ConvertOsdVariableString(TSourceInstance sourceInstance, string osdString)
        {
            await Task.FromResult(0);
            return osdString;
        }

        async Task<IReadOnlyList<string>> ICommandDispatcher.GetSupportedOsdVariables()
        {
            return await GetSupportedOsdVariables();
        }

        /// <summary>
        /// Default reports no OSD variables; providers that expand variables in
        /// ConvertOsdVariableString override both.
        /// </summary>
        protected virtual async Task<IReadOnlyList<string>> GetSupportedOsdVariables()
        {
            return await Task.FromResult(new List<string>());
        }

        /// <summary>
        /// Empty hook for providers that must release per-definition state when a source is
        /// deleted.
        /// </summary>
        protected virtual void ProcessDeletedSource(TSourceDefinition sourceDefinition)
        {
        }

        void ICommandDispatcher.ProcessRenamedSource(ISourceDefinition sourceDefinition)
        {
            var typedSource = GetTypedSourceDefinition(sourceDefinition);
            this.ProcessRenamedSource(typedSource);
        }

        /// <summary>
        /// Empty hook for providers that track definitions by name.
        /// </summary>
        protected virtual void ProcessRenamedSource(TSourceDefinition sourceDefinition)
        {
        }

        /// <summary>
        /// Repeated calls are harmless: a second call finds the instance already removed and
        /// returns before disposing it again; a null instance is ignored.
        /// </summary>
        protected async Task CleanUpSourceAsync(TSourceInstance sourceInstance)
        {
            if (sourceInstance == null)
            {
                return;
            }

            // Removal decides ownership: disposal only happens for an instance this repository
            // still held, which also keeps it to a single disposal.
            if (!SourceInstanceRepository.RemoveSourceInstance(sourceInstance))
            {
                // Not in this provider's repository, do nothing
                return;
            }

            await DisposeOpenSourceAsync(sourceInstance);
        }

        /// <summary>
        /// Default has nothing to release; providers that hold native or stream resources override
        /// this, and it runs only after the instance has left the repository.
        /// </summary>
        protected virtual async Task DisposeOpenSourceAsync(TSourceInstance sourceInstance)
        {
            await Task.FromResult(true);
        }

        /// <summary>
        /// Each IProviderCommands member follows the same pattern: cast with a helper that throws
        /// ArgumentException on a foreign type, then delegate to providerSourcePropertyFactory.
        /// </summary>
        SourcePropertyModel IProviderCommands.GetSourceDefinitionProperties(ISourceDefinition sourceDefinition)
        {
            var typedDefinition = this.GetTypedSourceDefinition(sourceDefinition);
            return providerSourcePropertyFactory.GetSourceDefinitionProperties(typedDefinition);
        }

        SourceGroupInfo IProviderCommands.GetSourceDefaultProperties(ISourceDefinition sourceDefinition)
        {
            var typedDefinition = this.GetTypedSourceDefinition(sourceDefinition);
            return providerSourcePropertyFactory.GetSourceDefaultProperties(typedDefinition);
        }

        SourcePropertyModel IProviderCommands.GetSourceDefinitionDefaultProperties(ISourceDefinition sourceDefinition)
        {
            var typedDefinition = this.GetTypedSourceDefinition(sourceDefinition);
            return providerSourcePropertyFactory.GetSourceDefinitionDefaultProperties(typedDefinition);
        }

        SourcePropertyModel IProviderCommands.GetSourceInstanceProperties(ISourceInstance sourceInstance)
        {
            var typedInstance = this.GetTypedSourceInstance(sourceInstance);
            return providerSourcePropertyFactory.GetSourceInstanceProperties(typedInstance);
        }

        SourcePropertyModel IProviderCommands.GetSourceLayoutProperties(ISourceInstance sourceInstance)
        {
            var typedInstance = this.GetTypedSourceInstance(sourceInstance);
            return providerSourcePropertyFactory.GetSourceLayoutProperties(typedInstance);
        }

        void IProviderCommands.SetSourceDefinitionProperty(SourcePropertyInfo sourcePropertyInfo, ISourceDefinition sourceDefinition)
        {
            var typedSourceDefinition = this.GetTypedSourceDefinition(sourceDefinition);
            providerSourcePropertyFactory.SetSourceDefinitionProperty(sourcePropertyInfo, typedSourceDefinition);
        }

        void IProviderCommands.ResetSourceDefaultProperties(ISourceDefinition sourceDefinition)
        {
            var typedSourceDefinition = this.GetTypedSourceDefinition(sourceDefinition);
            providerSourcePropertyFactory.ResetSourceDefaultProperties(typedSourceDefinition);
        }

        void IProviderCommands.SetSourceInstanceProperty(SourcePropertyInfo sourcePropertyInfo, ISourceInstance sourceInstance)
        {
            var typedSource = GetTypedSourceInstance(sourceInstance);
            providerSourcePropertyFactory.SetSourceInstanceProperty(sourcePropertyInfo, typedSource);
        }

        /// <summary>
        /// Shared cast for instances; a null instance also fails the pattern match and throws.
        /// </summary>
        private TSourceInstance GetTypedSourceInstance(ISourceInstance sourceInstance)
        {
            if (sourceInstance is not TSourceInstance tSourceInstance)
            {
                throw new ArgumentException("Invalid SourceInstance type", nameof(sourceInstance));
            }

            return tSourceInstance;
        }

        /// <summary>
        /// Shared cast for definitions, used by every dispatcher and command entry point that
        /// receives an ISourceDefinition.
        /// </summary>
        private TSourceDefinition GetTypedSourceDefinition(ISourceDefinition sourceDefinition)
        {
            if (sourceDefinition is not TSourceDefinition definition)
            {
                throw new ArgumentException("Invalid SourceDefinition type", nameof(sourceDefinition));
            }

            return definition;
        }

        /// <summary>
        /// Same pattern for open parameters; a null argument fails the match and throws
        /// ArgumentException.
        /// </summary>
        private TOpenSourceParams GetTypedOpenSourceParams(IOpenSourceParams openSourceParams)
        {
            if (openSourceParams is not TOpenSourceParams typedOpenSourceParams)
            {
                throw new ArgumentException("Invalid OpenSourceParams", nameof(openSourceParams));
            }

            return typedOpenSourceParams;
        }

        /// <summary>
        /// Only reads the tracker and licensing, and does not change the stream count; callers
        /// adjust it with IncrementTrackedStreamCount and DecrementTrackedStreamCount.
        /// </summary>
        protected void PerformLicenseCheckForIncomingStreams(string nameofCaller, ISqxSourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNullOrEmpty(nameofCaller, nameof(nameofCaller));

            string message = string.Format("100008", string.Format("{0} - reached maximum licensed streams", 0), nameofCaller);

            // The capacity check runs first, so a full tracker raises LicensingException
            // regardless of the source's URI.
            if (incomingStreamTracker.AreMaximumLicensedStreamsOpen)
            {
                throw new LicensingException(licensing, nameof(PerformLicenseCheckForIncomingStreams), message);
            }

            // File URIs are exempt; any other URI is refused with SourceFailedToOpenException when
            // the licensing reports the MC0242 dongle type.
            if (!sourceDefinition.Uri.IsFile && licensing.GetDongleType() == DongleType.MC0242)
            {
                throw new SourceFailedToOpenException("100008", sourceDefinition.Name);
            }
        }

        /// <summary>
        /// The increment and decrement helpers both dereference the tracker, so they need the
        /// constructor that supplies it.
        /// </summary>
        protected void IncrementTrackedStreamCount()
        {
            incomingStreamTracker.IncrementStreamCount();
        }

        protected void DecrementTrackedStreamCount()
        {
            incomingStreamTracker.DecrementStreamCount();
        }

        /// <summary>
        /// As an async void handler it can't return errors to the caller, so each failure is caught
        /// and logged here. A sender that is not a UserControl is ignored, and a UserControl of
        /// another kind is only detached.
        /// </summary>
        public async void Control_Closed(object sender, EventArgs e)
        {
            if (sender is not UserControl control)
            {
                return;
            }

            try
            {
                TSourceInstance sourceInstance = default;

                if (sender is ProviderSourceWrapper wrapper)
                {
                    // The cast throws InvalidCastException for an instance of another provider
                    // type; the catch logs it and the handler then stays attached.
                    sourceInstance = (TSourceInstance)wrapper.SourceInstance;
                }
                else if (sender is ProviderHWndControl ffControl)
                {
                    sourceInstance = (TSourceInstance)ffControl.SourceInstance;
                }

                if (sourceInstance != null)
                {
                    // Removes the instance from the repository and disposes it through the
                    // provider before its display region's OSD and border are released.
                    await this.CleanUpSourceAsync(sourceInstance);

                    sourceInstance.DisplayRegion?.Osd?.Dispose();

                    if (sourceInstance.DisplayRegion?.BorderModel != null)
                    {
                        sourceInstance.DisplayRegion.BorderModel.BorderInstance?.Dispose();
                        // Cleared after disposal so that later code reading the border model sees
                        // no instance rather than a disposed one.
                        sourceInstance.DisplayRegion.BorderModel.BorderInstance = null;
                    }
                }

                // Detaching here means the cleanup runs at most once per attachment, even if the
                // control unloads again.
                control.Unloaded -= Control_Closed;

            }
            catch (SEHException ex)
            {
                NativeDiagnostics.Exception(ex, nameof(Control_Closed));
            }
            catch (Exception ex)
            {
                NativeDiagnostics.Exception(ex, nameof(Control_Closed));
            }
        }

        /// <summary>
        /// Returns the HWnd control already hosted in the presenter's wrapper if there is one,
        /// otherwise creates one; returns null when creation is aborted, so callers must handle
        /// null.
        /// </summary>
        protected async Task<IProviderHWndControl?> GetProviderHWndControlAsync(ContentPresenter contentPresenter, IDisplayRegion targetDisplayRegion, TSourceInstance sourceInstance)
        {
            IProviderHWndControl? providerHWndControl = null;

            // The lambda writes the captured local on the UI thread, and the blocking run must
            // finish before the local is read and returned.
            await WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                if (contentPresenter.Content is ProviderSourceWrapper wrapper)
                {
                    providerHWndControl = wrapper.Content as ProviderHWndControl;

                    if (providerHWndControl != null)
                    {
                        return; //stop processing and return the control
                    }
                }

                // Also reached when the presenter holds a wrapper whose content is not an HWnd
                // control, which creates a fresh control.
                try
                {
                    // SetContentAbortedException from SetUpDefaultControlContentSize is swallowed,
                    // leaving the result null.
                    providerHWndControl = CreateProviderHWndControl(targetDisplayRegion, sourceInstance);
                }
                catch (SetContentAbortedException)
                {
                }
            });

            return providerHWndControl;
        }

        /// <summary>
        /// The templated cell's rect is updated first so that the initial size is taken from the
        /// current window rect.
        /// </summary>
        private IProviderHWndControl CreateProviderHWndControl(IDisplayRegion displayRegion, TSourceInstance sourceInstance)
        {
            displayRegion.UpdateRectIfTemplatedCell();
            var initialDataSize = this.SetUpDefaultControlContentSize(sourceInstance);
            var providerHwndControl = this.providerHwndControlFactory.Create();
            // Initialize takes height before width, the reverse of the NordeviaSize constructor
            // arguments.
            providerHwndControl.Initialize(initialDataSize.Height, initialDataSize.Width);

            return providerHwndControl;
        }

        /// <summary>
        /// Reuses the wrapper already in the presenter or returns a new one; a new wrapper is not
        /// placed into the presenter here.
        /// </summary>
        protected async Task<ProviderSourceWrapper> GetProviderSourceWrapperAsync(ContentPresenter contentPresenter)
        {
            ProviderSourceWrapper? providerSourceWrapper = null;
            await WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                if (contentPresenter.Content is ProviderSourceWrapper wrapper)
                {
                    providerSourceWrapper = wrapper;
                    return; //stop processing and return the control
                }

                providerSourceWrapper = new ProviderSourceWrapper();
            });

            return providerSourceWrapper;
        }

        /// <summary>
        /// Sizes the control from the display region's window rect; an ArgumentException is turned
        /// into SetContentAbortedException, which GetProviderHWndControlAsync treats as an abort
        /// and reports as null.
        /// </summary>
        protected virtual NordeviaSize SetUpDefaultControlContentSize(TSourceInstance sourceInstance)
        {
            try
            {
                return new NordeviaSize(sourceInstance.DisplayRegion.WindowRect.Width, sourceInstance.DisplayRegion.WindowRect.Height);
            }
            catch (ArgumentException)
            {
                throw new SetContentAbortedException();
            }
        }

        /// <summary>
        /// It will call specific provider function to set up content for given display.
        /// </summary>
        /// <param name="contentPresenter">The content presenter.</param>
        /// <param name="sourceInstance">It can be source or picture instance.</param>
        /// <param name="targetDisplayRegion"> The display region. </param>
        /// <returns>The task.</returns>
        protected abstract Task SetContentAsync(ContentPresenter contentPresenter, TSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion);

        /// <summary>
        /// Applies the window handle operation based on the window mode and configuration.
        /// </summary>
        /// <param name="contentPresenter">The content presenter.</param>
        /// <param name="sourceInstance">The source instance.</param>
        /// <param name="targetDisplayRegion">The display region.</param>
        /// <param name="windowHandleOperation">The window handle operation.</param>
        /// <returns>The task.</returns>
        protected abstract Task ApplyWindowHandleOperationAsync(ContentPresenter contentPresenter, TSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion, Func<IntPtr, int> windowHandleOperation);

        /// <summary>
        /// Reached through the GetNewInstanceAsync delegate; it checks both argument types, and
        /// null parameters select the overload that every provider implements.
        /// </summary>
        private async Task<ISourceInstance> OpenSourceInternalAsync(ISourceDefinition sourceDefinition, IOpenSourceParams openSourceParams, IDisplayRegion displayRegion, bool isBuffer)
        {
            if (sourceDefinition is not TSourceDefinition typedSourceDefinition)
            {
                throw new ArgumentException("Invalid SourceDefinition type", nameof(sourceDefinition));
            }

            if (openSourceParams != null)
            {
                if (openSourceParams is not TOpenSourceParams typedOpenSourceParams)
                {
                    throw new ArgumentException("Invalid OpenSourceParams type", nameof(openSourceParams));
                }

                // With parameters present, the call goes to the overload that throws
                // NotImplementedException unless the derived provider overrides it.
                return await OpenSourceAsync(typedSourceDefinition, typedOpenSourceParams, displayRegion, isBuffer);
            }

            return await OpenSourceAsync(typedSourceDefinition, displayRegion, isBuffer);
        }
    }

}
