/*
 * Abstract base for providers whose sources render into a native window handle hosted in a WPF
 * ContentPresenter. InitializeAsync runs the base initialisation and then sets up OSD substitution
 * from the optional operations factory. It succeeds only if the native library named by DllName
 * exists. SetContentAsync attaches a source instance to a provider control. If the control already
 * has a handle, the content stream's handle is swapped straight away. Otherwise the handle is
 * assigned later, through the control's HandleAvailable callback. OSD strings are substituted only
 * when a factory was supplied, and subclasses add behaviour through the two virtual post-set
 * hooks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using Core.Utility;
using Diagnostics.Logging;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Provider.Utility.Exceptions;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Utility.Services;
using Server.WebAPI.InternalInterface.Services;
using Server.Provider.Utility.Models;
using NLog;
using Shared.Native;
using Shared.Licensing.Interface;
using Shared.Sources.Models;
using Shared.Sources.Services;
using NativeAPIs.Shared;

namespace Server.Provider.Utility;

public abstract class SeamlessTransitionProviderBase<TProviderConfiguration, TSourceDefinition, TSourceInstance, TOpenSourceParams>
    : ServerProviderBase<TProviderConfiguration, TSourceDefinition, TSourceInstance, TOpenSourceParams>
    where TProviderConfiguration : ProviderConfigBase

    where TSourceDefinition : ISourceDefinition
    where TSourceInstance : INordeviaRenderedSourceInstance

    where TOpenSourceParams: IOpenSourceParams
{
    private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Used only to check that the provider's native library is present.
    /// </summary>
    private readonly IKernel32 _kernel32;

    /// <summary>
    /// When this is null the provider has no OSD support: strings pass through unchanged and no
    /// variable names are reported.
    /// </summary>
    private readonly IProviderOsdVariableOperationsFactory<TSourceInstance>? _providerOsdVariableOperationsFactory;

    /// <summary>
    /// InitializeAsync returns false when no library with this name exists.
    /// </summary>
    protected abstract string DllName { get; }

    /// <summary>
    /// This is initialised only when the factory returns a non-null set of operations. If the
    /// factory returns null, ConvertOsdVariableString still routes strings through this
    /// uninitialised service.
    /// </summary>
    private readonly OsdVariableSubstitutionService<TSourceInstance> _osdVariableSubstitutionService = new();

    protected SeamlessTransitionProviderBase(
        ICallbackHubService callbackHubService,
        IKernel32 kernel32,
        IProviderConfigurationService providerConfigurationService,
        IProviderHwndControlFactory providerHwndControlFactory,
        IProviderSourcePropertyFactory<TSourceDefinition, TSourceInstance> providerSourcePropertyFactory,
        ISourceInstanceRepository sourceInstanceRepository,
        IWallConfigService wallConfigService,
        global::Core.Infrastructure.Internals.IWpfUiThreadService wpfUiThreadService,
        IProviderOsdVariableOperationsFactory<TSourceInstance>? providerOsdVariableOperationsFactory = null)
    : base(
        callbackHubService,
        providerConfigurationService,
        providerHwndControlFactory,
        providerSourcePropertyFactory,
        sourceInstanceRepository,
        wallConfigService,
        wpfUiThreadService)
    {
        _kernel32 = kernel32;
        _providerOsdVariableOperationsFactory = providerOsdVariableOperationsFactory;
    }

    /// <summary>
    /// This overload also passes an incoming stream tracker and licensing to the base. Like the
    /// other constructor, it stores the kernel32 wrapper and the optional OSD factory.
    /// </summary>
    protected SeamlessTransitionProviderBase(
        ICallbackHubService callbackHubService,
        IIncomingStreamTracker incomingStreamTracker,
        IKernel32 kernel32,
        ILicensing licensing,
        IProviderConfigurationService providerConfigurationService,
        IProviderHwndControlFactory providerHwndControlFactory,
        IProviderSourcePropertyFactory<TSourceDefinition, TSourceInstance> providerSourcePropertyFactory,
        ISourceInstanceRepository sourceInstanceRepository,
        IWallConfigService wallConfigService,
        global::Core.Infrastructure.Internals.IWpfUiThreadService wpfUiThreadService,
        IProviderOsdVariableOperationsFactory<TSourceInstance>? providerOsdVariableOperationsFactory = null)
    : base(
        callbackHubService,
        incomingStreamTracker,
        licensing,
        providerConfigurationService,
        providerHwndControlFactory,
        providerSourcePropertyFactory,
        sourceInstanceRepository,
        wallConfigService,
        wpfUiThreadService)
    {
        _kernel32 = kernel32;
        _providerOsdVariableOperationsFactory = providerOsdVariableOperationsFactory;
    }

    /*
    * A Provider supports On Screen Display if one is provided.
    */
    private bool ProviderSupportsOsd => _providerOsdVariableOperationsFactory != null;

    public override async Task<bool> InitializeAsync()
    {
        // If the base initialisation fails, OSD setup and the library check are skipped entirely.
        if (!await base.InitializeAsync())
        {
            return false;
        }
        
        InitialiseOsdVariables();

        // Once the base has succeeded, the overall result depends only on whether the native
        // library exists.
        return _kernel32.LibraryExists(DllName);
    }

    private void InitialiseOsdVariables()
    {
        if (!ProviderSupportsOsd)
        {
            return;
        }

        // The null-forgiving operator is covered by the ProviderSupportsOsd check above.
        var variableOperations = _providerOsdVariableOperationsFactory!.GetSupportedOperations();
        if (variableOperations == null)
        {
            return;
        }

        _osdVariableSubstitutionService.Initialise(variableOperations);
    }

    protected override async Task<string> ConvertOsdVariableString(TSourceInstance sourceInstance, string osdString)
    {
        if (!ProviderSupportsOsd)
        {
            // This keeps the method asynchronous on the path that returns the input string
            // unchanged.
            await Task.FromResult(0);
            return osdString;
        }

        return await _osdVariableSubstitutionService.PerformVariableSubstitution(osdString, sourceInstance);
    }

    protected override async Task<IReadOnlyList<string>> GetSupportedOsdVariables()
    {
        // The result is an empty list when there is no factory, or when the factory returns null
        // names.
        return await Task.FromResult(_providerOsdVariableOperationsFactory?.GetSupportedOperationNames() ?? []);
    }

    protected override async Task ApplyWindowHandleOperationAsync(ContentPresenter presenter, TSourceInstance sourceInstance, IDisplayRegion targetDisplayRegion, Func<nint, int> windowHandleOperation)
    {
        ValueGuard.ThrowIfNull(presenter, nameof(presenter));
        ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
        ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

        var providerHWndControl = await GetProviderHWndControlAsync(presenter, targetDisplayRegion, sourceInstance);
        if (providerHWndControl is not null)
        {
            // The loop polls up to 200 times with 5 ms delays. A handle that stays zero therefore
            // fails only after at least about one second.
            var delayCount = 200;
            while(providerHWndControl.Handle == IntPtr.Zero && delayCount > 0)
            {
                // The loop writes one debug entry per retry, so up to 200 lines per call.
                _logger.Debug($"ApplyWindowHandleOperationAsync - encountered NULL HWND for display region with ID={targetDisplayRegion.DisplayRegionId}. Applying delay before.");
                await Task.Delay(5);
                delayCount--;
            }

            if (providerHWndControl.Handle != IntPtr.Zero)
            {
                // The operation runs once on the UI-less calling context, and its integer result
                // is ignored.
                windowHandleOperation(providerHWndControl.Handle);
                await Task.FromResult(0);
                return;
            }
        }

        _logger.Debug($"ApplyWindowHandleOperationAsync - unable to apply window handle operation for displayRegion with ID={targetDisplayRegion.DisplayRegionId}.");

        // This is reached when no control was found or its handle was still zero after polling.
        throw new WindowHandleOperationFailedException();
    }

    // Sets the content of the given presenter to the given source instance.
    protected override async Task SetContentAsync(
        ContentPresenter presenter,
        TSourceInstance sourceInstance,
        IDisplayRegion targetDisplayRegion)
    {
        ValueGuard.ThrowIfNull(presenter, nameof(presenter));
        ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
        ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));

        // Get the provider control for this renderer instance.
        var providerHWndControl = await GetProviderHWndControlAsync(presenter, targetDisplayRegion, sourceInstance);

        if (providerHWndControl is null)
        {
            // A missing control aborts before any subscription or content change happens.
            throw new SetContentAbortedException();
        }

        // The wrapper is fetched before branching because both the swap path and the deferred path
        // use it afterwards.
        var sourceWrapper = await GetProviderSourceWrapperAsync(presenter);

        // If the control already has a native handle, the new source can take it over immediately.
        if (providerHWndControl.Handle != IntPtr.Zero)
        {
            // The previous instance must be captured before SetSourceInstance replaces it. It is
            // needed to release the old stream's handle and to clean it up.
            var previousSourceInstance = providerHWndControl.SourceInstance;

            // This moves the Unloaded subscription from the previous owning provider to this one.
            // When this provider already owns the control, it is left alone to avoid subscribing
            // twice.
            if (providerHWndControl.ContentProvider != this)
            {
                providerHWndControl.Unloaded -= providerHWndControl.ContentProvider.Control_Closed;
                providerHWndControl.Unloaded += Control_Closed;
            }
            providerHWndControl.SetSourceInstance(sourceInstance, this);

            var setWindowSuccess = false;

            // The handle swap is marshalled to the UI thread, blocking until it finishes, if
            // either the new or the previous instance needs thread affinity.
            if (sourceInstance is IWindowHandleHasThreadAffinity || previousSourceInstance is IWindowHandleHasThreadAffinity)
            {
                await WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
                {
                    setWindowSuccess = TryApplyWindowHandleContentStream(previousSourceInstance);
                });                
            }
            else
            {
                setWindowSuccess = TryApplyWindowHandleContentStream(previousSourceInstance);
            }

            // This is false only when the new instance has no WindowContentStream. A
            // ComponentException during the swap is logged and still counts as success.
            if (setWindowSuccess == false)
            {
                throw new SetContentAbortedException();
            }

            // The previous source is cleaned up only after a successful swap. When the swap
            // aborts, it is left as it was.
            previousSourceInstance?.CleanUpSource();
        }
        else
        {
            // handle is not instantiated yet.
            providerHWndControl.Unloaded += Control_Closed;
            providerHWndControl.SetSourceInstance(sourceInstance, this);
            // This runs once the native handle exists. It hands the handle to the stream and runs
            // the subclass hook, logging a ComponentException rather than letting it escape the
            // callback.
            providerHWndControl.HandleAvailable = ptr =>
            {
                try
                {
                    if (sourceInstance.WindowContentStream != null)
                    {
                        sourceInstance.WindowContentStream.WindowHandle = ptr;
                    }

                    PerformAdditionalPostSetWindowHandleActions(sourceInstance);
                }
                catch (ComponentException ex)
                {
                    NativeDiagnostics.Exception(ex, nameof(SetContentAsync));
                }
            };

            // Only this branch places the control into the wrapper and the wrapper into the
            // presenter, and both assignments run on the UI thread.
            await WpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                sourceWrapper.Content = providerHWndControl;
                presenter.Content = sourceWrapper;
            });
        }

        // Set the SourceInstance on the ProviderSourceWrapper control.
        sourceWrapper.SourceInstance = sourceInstance;

        // The subclass hook runs after either branch, once the wrapper knows its source instance.
        await PerformAdditionalPostSetContentActionsAsync(providerHWndControl, sourceInstance);

        // The instance is marked as no longer a buffer only after its content has been set up
        // without throwing.
        sourceInstance.IsBuffer = false;

        // This local function captures sourceInstance and providerHWndControl from the enclosing
        // method.
        bool TryApplyWindowHandleContentStream(INordeviaRenderedSourceInstance? previousInstance)
        {
            try
            {
                // The old stream's handle is zeroed first, so only the new stream points at the
                // window.
                if (previousInstance?.WindowContentStream != null && previousInstance.WindowContentStream.WindowHandle != IntPtr.Zero)
                {
                    previousInstance.WindowContentStream.WindowHandle = IntPtr.Zero;
                }

                var windowContentStream = sourceInstance.WindowContentStream;
                if (windowContentStream == null)
                {
                    return false;
                }

                windowContentStream.WindowHandle = providerHWndControl.Handle;
                PerformAdditionalPostSetWindowHandleActions(sourceInstance);
            }
            catch (ComponentException ex)
            {
                NativeDiagnostics.Exception(ex, nameof(SetContentAsync));
            }

            return true;
        }
    }

    /// <summary>
    /// This is a no-op by default. Overrides receive the control and instance after content has
    /// been set on either path.
    /// </summary>
    protected virtual async Task PerformAdditionalPostSetContentActionsAsync(IProviderHWndControl control, TSourceInstance providerItem)
    {
        await Task.FromResult(true);
    }

    /// <summary>
    /// This is a no-op by default. It is called right after a stream's handle is set, either during
    /// a swap or from the HandleAvailable callback.
    /// </summary>
    protected virtual void PerformAdditionalPostSetWindowHandleActions(TSourceInstance providerItem)
    {
    }
}
