/*
 * Reads a registry value as a string and writes a named value, creating the subkey when needed.
 */
using Microsoft.Win32;

namespace Security.Server.WorkerProcess.Services.Utility
{
    public interface IRegistryService
    {
        string GetRegistryKeyValue(RegistryKey registryKey, string subKey, string value);
        void SetRegistryKeyValue(RegistryKey registryKey, string subKey, string valueName, string value, RegistryValueKind registryValueKind);
    }
}
