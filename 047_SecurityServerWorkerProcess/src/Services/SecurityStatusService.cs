/*
 * Keeps the User Rights Management on/off flag as the URMStatus value under a fixed CLSID subkey
 * of HKEY_CLASSES_ROOT, and reads and writes it through IRegistryService.
 */
using Microsoft.Win32;
using Security.Server.WorkerProcess.Enums;
using Security.Server.WorkerProcess.Extensions;
using Security.Server.WorkerProcess.Services.Utility;

namespace Security.Server.WorkerProcess.Services
{
    internal class SecurityStatusService : ISecurityStatusService
    {
        private readonly IRegistryService registryService;

        public SecurityStatusService(IRegistryService registryService)
        {
            this.registryService = registryService;
        }

        public SecurityStatus GetSecurityStatus()
        {
            // Only the text "1" means Enabled. A missing subkey or value (null) or any other text
            // reads as Disabled.
            return this.registryService.GetRegistryKeyValue(Registry.ClassesRoot, @"CLSID\{5E8C9AB7-A184-43fb-BBEC-763403234651}", "URMStatus") == "1"
                ? SecurityStatus.Enabled
                : SecurityStatus.Disabled;
        }

        public void SetSecurityStatus(SecurityStatus securityStatus)
        {
            // Enabled is written as "1" and anything else as "0".
            this.registryService.SetRegistryKeyValue(Registry.ClassesRoot, @"CLSID\{5E8C9AB7-A184-43fb-BBEC-763403234651}", "URMStatus", securityStatus == SecurityStatus.Enabled ? "1" : "0", RegistryValueKind.DWord);
        }
    }
}
