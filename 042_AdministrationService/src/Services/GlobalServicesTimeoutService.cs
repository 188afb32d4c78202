/*
 * Writes a ServicesPipeTimeout DWORD of 180000 under HKLM SYSTEM\CurrentControlSet\Control,
 * opening or creating the key through the registry service in the 32-bit view. Any failure is
 * logged and rethrown wrapped in CriticalServiceFailureException.
 */
using Administration.Service.Domain.Exceptions;
using Core.Utility.Registry;
using Microsoft.Win32;
using NLog;
using SystemInterface.Microsoft.Win32;
using ILogger = NLog.ILogger;

namespace Administration.Service.Services
{
    public interface IGlobalServicesTimeoutService
    {
        void WriteRegistryTimeoutValue();
    }

    public class GlobalServicesTimeoutService : IGlobalServicesTimeoutService
    {
        private readonly IRegistryService registryService;

        // ReSharper disable once InconsistentNaming
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public GlobalServicesTimeoutService(IRegistryService registryService)
        {
            this.registryService = registryService;
        }

        public void WriteRegistryTimeoutValue()
        {
            var registryKeyPath = @"SYSTEM\CurrentControlSet\Control";

            try
            {
                Logger.Trace("Attempting to create Global Services Pipe Timeout Value: " + registryKeyPath);

                // The using block disposes the key whether or not SetValue succeeds. The key is
                // opened writable, which SetValue needs.
                using(
                    IRegistryKey registryKey = registryService.OpenOrCreateSubKeyFromBaseKey(
                    RegistryHive.LocalMachine,
                    registryKeyPath,
                    true,
                    RegistryView.Registry32))
                {
                    string valueName = "ServicesPipeTimeout";
                    // The value is in milliseconds, so 180000 is 180 seconds.
                    int value = 180000;

                    registryKey.SetValue(valueName, value, RegistryValueKind.DWord);
                    Logger.Trace($"ServicesPipeTimeout Value successfully written: HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\{valueName}: {value}");
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                // Every exception, from opening the key as well as from writing it, reaches the
                // caller as a critical service failure.
                throw new CriticalServiceFailureException("Unable to set Global Services Pipe Timeout Value", ex);
            }
        }
    }
}
