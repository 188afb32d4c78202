namespace Client.WallManagement.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading.Tasks;

    using global::Core.Utility.Registry;
    using global::Core.Utility.Services;

    using Diagnostics.Logging;

    using Microsoft.Win32;

    using Shared.Branding.Infrastructure;

    using SystemInterface.IO;
    using SystemInterface.Microsoft.Win32;

    using SystemWrapper.IO;

    /// <summary>
    /// Implementation which launches the Diagnostic Suite client
    /// </summary>
    public class DiagnosticSuiteService : IDiagnosticSuiteService
    {
        /// <summary>
        /// The registry location
        /// </summary>
        private const string RegistryLocation = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{20784594-9ac1-4c41-8ea1-6a69e3af6d1e}\";

        /// <summary>
        /// The key name
        /// </summary>
        private const string KeyName = "DiagnosticSuitePath";

        /// <summary>
        /// The branding bootstrapper
        /// </summary>
        private readonly IBrandingBootstrapper brandingBootstrapper;

        /// <summary>
        /// The process service
        /// </summary>
        private readonly IProcessService processService;

        /// <summary>
        /// The registry service
        /// </summary>
        private readonly IRegistryService registryService;

        /// <summary>
        /// The client executable name
        /// </summary>
        private readonly string executableName = "DiagSuiteLauncher.exe";

        /// <summary>
        /// The default nordevia link if no other local link can be found
        /// </summary>
        private readonly string defaultNordeviaDownloadLocation = "https://www.vendor-downloads.example/current-downloads/video-wall-downloads/utilities/";

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticSuiteService"/> class.
        /// </summary>
        /// <param name="brandingBootstrapper">The branding bootstrapper.</param>
        /// <param name="processService">The process service.</param>
        /// <param name="registryService">The registry service.</param>
        public DiagnosticSuiteService(IBrandingBootstrapper brandingBootstrapper, IProcessService processService, IRegistryService registryService)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.processService = processService;
            this.registryService = registryService;
        }

        /// <summary>
        /// Gets a value indicating what installation of the client is detected
        /// </summary>
        public IFileInfo ClientInstallation
        { 
            get
            {
                return new FileInfoWrap(Path.Combine(this.QueryForDiagnosticInstallLocation(), this.executableName));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can download.
        /// </summary>
        public bool CanDownload
        {
            get
            {
                return this.brandingBootstrapper.OEMStrings.ContainsKey("OEM_DRIVER_NAME") && this.brandingBootstrapper.OEMStrings["OEM_DRIVER_NAME"].Equals("Nordevia", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Navigates to download link.
        /// </summary>
        /// <returns>a task to await</returns>
        public async Task NavigateToDownloadLink()
        {
            await Task.Yield();

            if (!this.CanDownload)
            {
                return;
            }

            var startInfo = new ProcessStartInfo(this.defaultNordeviaDownloadLocation);
            this.processService.StartProcess(startInfo, false);
        }

        /// <summary>
        /// Launches the client application.
        /// </summary>
        /// <param name="serverAddress">The server address.</param>
        /// <param name="portNumber">The port number.</param>
        /// <returns>A task to await</returns>
        public async Task<bool> LaunchClientApplication(string serverAddress, ushort portNumber)
        {
            await Task.Yield();

            if (!this.ClientInstallation.Exists)
            {
                return false;
            }

            var startInfo = new ProcessStartInfo(this.ClientInstallation.FullName)
                                {
                                    Arguments = $"client --host {serverAddress} --port {portNumber} --page=System4",
                                    WorkingDirectory = this.ClientInstallation.Directory.FullName
                                };
            this.processService.StartProcess(startInfo, false);

            return true;
        }

        /// <summary>
        /// Queries for diagnostic installation location.
        /// </summary>
        /// <returns>string value</returns>
        private string QueryForDiagnosticInstallLocation()
        {
            IRegistryKey registryKey = null;
            IRegistryKey subKey = null;
            try
            {
                registryKey = this.registryService.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                subKey = this.registryService.OpenSubKey(registryKey, RegistryLocation, false);
                string registryValue = this.registryService.GetRegistryStringKeyValue(subKey, KeyName);

                return string.IsNullOrEmpty(registryValue) ? string.Empty : registryValue;
            }
            catch (Exception exception)
            {
                // Log exception
                NativeDiagnostics.Exception(exception, "QueryForDiagnosticInstallLocation");

                // Launch client in the traditional Program Files folder (32 bit on 64)
                NativeDiagnostics.Log("Returning the initial installation location in program files");
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            }
            finally
            {
                subKey?.Close();
                registryKey?.Close();
            }
        }
    }
}
