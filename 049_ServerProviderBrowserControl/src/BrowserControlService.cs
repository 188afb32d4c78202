/*
 * Starts the Chromium runtime once and tracks the browser control for each source instance.
 * Initialise builds the settings and then starts the runtime: it picks the subprocess by process
 * bitness, creates a cache folder under the wall storage directory and adds command-line switches
 * from global config. It also registers a shutdown action before the runtime starts. Controls are
 * created through the factory ahead of use and parked in a pre-allocated map. Fetching one moves
 * it to the allocated map, and disposal removes it from whichever map holds it.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Provider.BrowserControl.Helper;
using Server.Provider.BrowserControl.Interfaces;
using Server.Provider.Utility.Interfaces;
using Shared.Licensing.Interface;
using SystemWrapper.IO;
using CefSharp.Wpf;
// ReSharper disable ConvertToLocalFunction

namespace Server.Provider.BrowserControl
{
    public class BrowserControlService : IBrowserControlService
    {
        private readonly IBrowserControlFactory browserControlFactory;
        private readonly ICefWrapper cefWrapper;
        private readonly IDisplayDriverCheck displayDriverCheck;
        private readonly IEnvironmentWrapper environmentWrapper;
        private readonly IGlobalConfigService globalConfigService;
        private readonly IServerIdentityService serverIdentityService;
        private readonly IShutdownActionRegistration shutdownActionRegistration;
        private readonly IThreadAbstraction thread;
        /// <summary>
        /// Set only after every step of Initialise has finished, so a call that throws part-way
        /// leaves it false and a later call repeats the whole setup.
        /// </summary>
        private bool initialised;
        /// <summary>
        /// Controls created ahead of use, keyed by source instance; entries leave this map when
        /// fetched or disposed.
        /// </summary>
        private readonly Dictionary<ISourceInstance, INordeviaBrowserControl> preAllocatedBrowserControls = new Dictionary<ISourceInstance, INordeviaBrowserControl>();
        /// <summary>
        /// Controls already handed to a source instance; entries leave this map only through
        /// HandleBrowserControlDisposalForSourceInstance.
        /// </summary>
        private readonly Dictionary<ISourceInstance, INordeviaBrowserControl> allocatedBrowserControls = new Dictionary<ISourceInstance, INordeviaBrowserControl>();

        public BrowserControlService(IBrowserControlFactory browserControlFactory,
            ICefWrapper cefWrapper,
            IDisplayDriverCheck displayDriverCheck,
            IEnvironmentWrapper environmentWrapper,
            IGlobalConfigService globalConfigService,
            IServerIdentityService serverIdentityService,
            IShutdownActionRegistration shutdownActionRegistration,
            IThreadAbstraction thread)
        {
            this.browserControlFactory = browserControlFactory;
            this.cefWrapper = cefWrapper;
            this.displayDriverCheck = displayDriverCheck;
            this.environmentWrapper = environmentWrapper;
            this.globalConfigService = globalConfigService;
            this.serverIdentityService = serverIdentityService;
            this.shutdownActionRegistration = shutdownActionRegistration;
            this.thread = thread;
        }

        public void Initialise()
        {
            if (initialised)
            {
                return;
            }

            // Runs first so that IsWddm is ready when the command-line switches are built further
            // down.
            displayDriverCheck.Initialise();

            // Registered before the runtime starts; the callback itself runs only when the
            // shutdown action fires.
            shutdownActionRegistration.RegisterShutdownAction(() =>
            {
                cefWrapper.CefShutDown();
            });

            var executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The subprocess executable sits in a folder named after the process bitness next to
            // this assembly, e.g. a 64-bit process in <dir> uses
            // <dir>\x64\CefSharp.BrowserSubprocess.exe.
            var subFolderName = environmentWrapper.Is64BitProcess ? "x64" : "x86";
            var browserSubProcessPath = $"{executablePath}\\{subFolderName}\\CefSharp.BrowserSubprocess.exe";

            var cefSettings = new CefSettings()
            {
                BrowserSubprocessPath = browserSubProcessPath,
                LogSeverity = CefSharp.LogSeverity.Disable
            };

            // The cache goes in a BrowserCache folder under the server identity's wall storage
            // directory and is created when missing, before its full path is put into the
            // settings.
            var cacheDirectory = new DirectoryInfoWrap(Path.Combine(serverIdentityService.ServerIdentity.WallStorageDirectory, "BrowserCache"));
            if (!cacheDirectory.Exists)
            {
                cacheDirectory.Create();
            }
            cefSettings.CachePath = cacheDirectory.FullName;

            // Switches are added before CefInitialize because the settings object is handed over
            // there.
            SetCommandLineArgsFromGlobalConfig(cefSettings);

            cefWrapper.CefInitialize(cefSettings);

            NativeDiagnostics.Log("BrowserControlService initialised");

            initialised = true;
        }

        /// <summary>
        /// Creates a control of the requested type and parks it until
        /// GetBrowserControlForSourceInstance claims it; a second call for an instance that still
        /// has a parked control makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public void PreallocateBrowserControlForSourceInstance(ISourceInstance sourceInstance, BrowserControlType browserControlType, string webAddress = null)
        {
            var browserControl = browserControlFactory.Create(browserControlType);
            if (webAddress != null)
            {
                // Five attempts at most: each ArgumentException is logged and followed by a 50 ms
                // sleep, and the loop decrements before testing, so the counts 5, 4, 3, 2, 1 give
                // exactly five tries. After five failures the control is still stored.
                var numberOfAttempts = 5;
                do
                {
                    try
                    {
                        browserControl.Address = webAddress;
                        break;
                    }
                    catch (System.ArgumentException)
                    {
                        NativeDiagnostics.Log($"BrowserControlService failed to navigate to address {webAddress}");

                        thread.Sleep(50);
                    }
                } while (--numberOfAttempts > 0);

            }
            preAllocatedBrowserControls.Add(sourceInstance, browserControl);
        }


        /// <summary>
        /// Moves the parked control into the allocated map and returns it. An instance that was
        /// never pre-allocated, or was already fetched, makes the lookup throw
        /// InvalidOperationException. The indexer replaces any older allocated entry for the same
        /// instance.
        /// </summary>
        public INordeviaBrowserControl GetBrowserControlForSourceInstance(ISourceInstance sourceInstance)
        {
            var browserControl = FindBrowserControlBySourceInstance(sourceInstance);
            preAllocatedBrowserControls.Remove(sourceInstance);
            allocatedBrowserControls[sourceInstance] = browserControl;

            return browserControl;
        }

        /// <summary>
        /// Checks the pre-allocated map first, then the allocated one, removes the entry and
        /// disposes the control; an unknown instance returns without doing anything, so a second
        /// call for the same instance is a no-op.
        /// </summary>
        public void HandleBrowserControlDisposalForSourceInstance(ISourceInstance sourceInstance)
        {
            // The control is either still pre-allocated (the instance was never shown) or was handed out to the instance
            if (preAllocatedBrowserControls.TryGetValue(sourceInstance, out var browserControl))
            {
                preAllocatedBrowserControls.Remove(sourceInstance);
            }
            else if (allocatedBrowserControls.TryGetValue(sourceInstance, out browserControl))
            {
                allocatedBrowserControls.Remove(sourceInstance);
            }
            else
            {
                return;
            }

            browserControl.Dispose();
        }

        private INordeviaBrowserControl FindBrowserControlBySourceInstance(ISourceInstance sourceInstance)
        {
            if (!preAllocatedBrowserControls.TryGetValue(sourceInstance, out var browserControl))
            {
                throw new System.InvalidOperationException("Browser control not found for handle");
            }

            return browserControl;
        }

        /// <summary>
        /// Copies each configured key/value switch into the settings, skipping null or empty keys
        /// and logging every pair it adds.
        /// </summary>
        private void SetCommandLineArgsFromGlobalConfig(CefSettings cefSettings)
        {
            cefSettings.ThrowIfNull(nameof(cefSettings));

            foreach (var cefCommandLineArg in globalConfigService.GlobalWallConfig.BrowserConfiguration.CommandLineArguments)
            {
                if (string.IsNullOrEmpty(cefCommandLineArg.Key))
                {
                    continue;
                }
                NativeDiagnostics.Log($"Adding to CefCommandLineArgs -> Key:{cefCommandLineArg.Key}, Value:{cefCommandLineArg.Value}");
                cefSettings.CefCommandLineArgs.Add(cefCommandLineArg.Key, cefCommandLineArg.Value);
            }

            //If CEF is using a software render check
            if (!displayDriverCheck.IsWddm)
            {
                // Without a WDDM driver, disable-gpu is added with an empty value unless the
                // configured switches already contain it, so a value from config is kept.
                if (!cefSettings.CefCommandLineArgs.ContainsKey("disable-gpu")) //If something has tried to set it in the Command Line args key list
                {
                    //If CEF is using a software render check then set the disable-gpu key
                    cefSettings.CefCommandLineArgs.Add("disable-gpu", string.Empty);
                }
            }
        }
    }
}
