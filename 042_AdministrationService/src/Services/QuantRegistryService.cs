/*
 * Manages registry entries that point a COM class key at the wall registry root and keep per-wall
 * subkeys for the current user. WriteQuantRegistryRedirect stores a WallRegistry string under a
 * configurable HKEY_CLASSES_ROOT CLSID key in the 32-bit view. That string is HKEY_LOCAL_MACHINE
 * plus the root supplied by IWallRegistryKeyProvider. The per-user methods open, or create, a
 * fixed root under HKEY_CURRENT_USER. They then delete or create a subkey named after the wall; a
 * created subkey holds WallId as a QWORD and QuantPort as a DWORD.
 */
using Administration.Service.Domain.Exceptions;
using Core.Utility.Interfaces;
using Core.Utility.Registry;
using Microsoft.Win32;
using NLog;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Services
{
    /// <summary>
    /// Supplies the hive-relative registry path that the redirect value points to.
    /// </summary>
    public interface IWallRegistryKeyProvider
    {
        string WallsRegistryRoot { get; }
    }

    public interface IQuantRegistryService
    {
        void WriteQuantRegistryRedirect();
        SystemInterface.Microsoft.Win32.IRegistryKey OpenWallsQuantRootKey(RegistryView registryView = RegistryView.Registry32);
        void RemoveLegacyQuantKeyForCurrentUser(string wallName);
        void CreateQuantKeyForCurrentUser(string wallName, long id, int port);
    }

    public partial class QuantRegistryService : IQuantRegistryService
    {
        private const string WallsQuantRegistryRoot = @"SOFTWARE\Nordevia\WallControl10";

        // ReSharper disable once InconsistentNaming
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IConfig config;
        private readonly IRegistryService registryService;
        private readonly IWallRegistryKeyProvider wallRegistryKeyProvider;

        public QuantRegistryService(IConfig config, IRegistryService registryService, IWallRegistryKeyProvider wallRegistryKeyProvider)
        {
            this.config = config;
            this.registryService = registryService;
            this.wallRegistryKeyProvider = wallRegistryKeyProvider;
        }

        public void WriteQuantRegistryRedirect()
        {
            // The RegistryQuantRegistryRedirect setting can override the CLSID path; the literal
            // is only the default argument.
            var registryQuantRegistryRedirect = config.GetSetting("RegistryQuantRegistryRedirect", @"CLSID\{5E8C9AB7-A184-43fb-BBEC-763403234651}");

            try
            {
                Logger.Trace("Attempting to create Quant Redirection Key: " + registryQuantRegistryRedirect);
                using (
                    var registryKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.ClassesRoot,
                        registryQuantRegistryRedirect, true, RegistryView.Registry32))
                {
                    // For example, a root of SOFTWARE\A\B yields HKEY_LOCAL_MACHINE\SOFTWARE\A\B.
                    string value = "HKEY_LOCAL_MACHINE\\" + wallRegistryKeyProvider.WallsRegistryRoot;
                    registryKey.SetValue("WallRegistry", value, RegistryValueKind.String);
                    Logger.Trace("Quant Redirection Key successfully written: HKEY_CLASSES_ROOT\\Wow6432Node\\" +
                                 $"{registryQuantRegistryRedirect}\\WallRegistry Value: {value}");
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                // Any failure while opening or writing is logged and rethrown as a critical
                // failure.
                throw new CriticalServiceFailureException("Unable to set Quant Registry Redirect", ex);
            }
        }

        public IRegistryKey OpenWallsQuantRootKey(RegistryView registryView = RegistryView.Registry32)
        {
            // The key is opened writable so callers can create or delete subkeys beneath it. The
            // caller owns the returned key and must dispose it.
            return registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.CurrentUser, WallsQuantRegistryRoot, true, registryView);
        }

        public void RemoveLegacyQuantKeyForCurrentUser(string wallName)
        {
            using (var rootKey = OpenWallsQuantRootKey())
            {
                // The root is created if it is absent, so the delete always has a parent key. The
                // root key is disposed once the delete returns.
                registryService.DeleteRegistrySubKey(rootKey, wallName);
            }
        }

        public void CreateQuantKeyForCurrentUser(string wallName, long id, int port)
        {
            using (var rootKey = OpenWallsQuantRootKey())
            using (var wallKey = registryService.OpenOrCreateSubKey(rootKey, wallName))
            {
                // Both keys are disposed in reverse order on exit. The id goes in as a 64-bit
                // QWord and the port as a 32-bit DWord, matching long and int.
                registryService.SetRegistryKeyValue(wallKey, "WallId", id, RegistryValueKind.QWord);
                registryService.SetRegistryKeyValue(wallKey, "QuantPort", port, RegistryValueKind.DWord);
            }
        }
    }
}
