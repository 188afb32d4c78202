/*
 * Writes a DLL path into the registry at install time. The path is built under Program Files from
 * the branded application name. It is stored as the string value LHI of a fixed CLSID key under
 * HKEY_CLASSES_ROOT.
 */
using Core.Utility.Registry;
using System;
using System.IO;
using Microsoft.Win32;
using NLog;
using Shared.Branding.Infrastructure;
using SystemInterface;
using SystemInterface.Microsoft.Win32;
using Environment = System.Environment;

// ReSharper disable once CheckNamespace
namespace Administration.Service.Migrations.OnInstall
{
    internal class LegacyHaspInterfaceRegistryService : ILegacyHaspInterfaceRegistryService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private const string NordeviaCLSIDKey = @"CLSID\{5E8C9AB7-A184-43fb-BBEC-763403234651}";

        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IEnvironment environment;
        private readonly IRegistryService registryService;

        public LegacyHaspInterfaceRegistryService(IBrandingBootstrapper brandingBootstrapper, IEnvironment environment,
            IRegistryService registryService)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.environment = environment;
            this.registryService = registryService;
        }

        public void InstallRegistryKey()
        {
            Logger.Info("Attempting to install LHI registry key...");

            var oem = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

            // Example: with Program Files at C:\Program Files and an application name App, the
            // path is C:\Program Files\App\Server\lhi.dll. Whether the file exists is not checked.
            var installationPath = Path.Combine(environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                $@"{oem}\Server\lhi.dll");

            // Opens the key for writing, creating it if needed, in the 64-bit registry view
            // whatever the process bitness. The using block disposes the key after the write.
            using (IRegistryKey lhiSubKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.ClassesRoot, NordeviaCLSIDKey,
                true, RegistryView.Registry64))
            {
                lhiSubKey.SetValue("LHI", installationPath, RegistryValueKind.String);
                
                Logger.Info($"Installed LHI registry key: {lhiSubKey.Name} value: {installationPath}");
            }
        }
    }
}
