/*
 * Supplies the SignalR server timeout, keep-alive interval and handshake timeout in seconds, read
 * from HKLM\SOFTWARE\<OEM_NAME>\<OEM_APPLICATION_TAG> in the 64-bit registry view. Each getter
 * reads its value on the first call and keeps it in a nullable field, so registry changes after
 * that are not seen. A missing, unparsable, zero or negative value, or any registry error, yields
 * the default of 4, 2 or 1 seconds.
 */
using System;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Core.Utility.Registry;
using Shared.Branding.Infrastructure;
using SystemInterface.Microsoft.Win32;

namespace Server.Core.Services
{
    public class InternalSignalRTimeoutHelperService : IInternalSignalRTimeoutHelperService
    {
        private const string ServerTimeoutPeriodRegistryValueName = "ServerTimeoutPeriodInSeconds";
        private const string KeepAliveIntervalRegistryValueName = "ServerKeepAliveIntervalInSeconds";
        private const string HandshakeTimeoutPeriodRegistryValueName = "ServerHandshakeTimeoutPeriodInSeconds";
        private readonly string nordeviaRoot;
        private readonly string wallControlSubKey;
        private readonly IRegistryService windowsRegistryReaderService;


        public InternalSignalRTimeoutHelperService(IBrandingBootstrapper bootstrapper, IRegistryService windowsRegistryReaderService)
        {
            this.windowsRegistryReaderService = windowsRegistryReaderService;
            // If either OEM string is missing, both path fields stay null; any exception the
            // registry calls then raise is caught in GetIntRegValue, and the defaults apply.
            if (bootstrapper.OEMStrings.TryGetValue("OEM_NAME", out string oemName) && bootstrapper.OEMStrings.TryGetValue("OEM_APPLICATION_TAG", out string oemApplicationTag))
            {
                nordeviaRoot = $@"SOFTWARE\{oemName}";
                wallControlSubKey = oemApplicationTag;
            }
        }

        public int GetServerTimeoutInSeconds()
        {
            if (serverTimeoutInSeconds.HasValue)
                return serverTimeoutInSeconds.Value;

            serverTimeoutInSeconds = GetIntRegValue(
                ServerTimeoutPeriodRegistryValueName, 4);
            return serverTimeoutInSeconds.Value;
        }

        public int GetKeepAliveInternalInSeconds()
        {
            if (keepAliveIntervalInSeconds.HasValue)
                return keepAliveIntervalInSeconds.Value;

            keepAliveIntervalInSeconds = GetIntRegValue(
                KeepAliveIntervalRegistryValueName, 2);
            return keepAliveIntervalInSeconds.Value;
        }

        public int GetHandshakeTimeoutInSeconds()
        {
            if (handshakeTimeoutInSeconds.HasValue)
                return handshakeTimeoutInSeconds.Value;

            handshakeTimeoutInSeconds = GetIntRegValue(
                HandshakeTimeoutPeriodRegistryValueName, 1);
            return handshakeTimeoutInSeconds.Value;
        }

        private int GetIntRegValue(string key, int defaultValue)
        {
            IRegistryKey wallControlKey = null;
            try
            {
                wallControlKey = GetWallControlSectionRegKey();
                string value = windowsRegistryReaderService.GetRegistryStringKeyValue(wallControlKey, key);
                // Example: "30" gives 30, while "0", "-5" or "abc" give the default.
                if (value == null || !int.TryParse(value, out int parsedValue) || parsedValue <= 0)
                    return defaultValue;

                return parsedValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
            finally
            {
                // The key is disposed on every path, including after an exception; it is still
                // null if opening it failed.
                wallControlKey?.Dispose();
            }
        }

        private IRegistryKey GetWallControlSectionRegKey()
        {
            // The key is opened read-only from the 64-bit view, so a 32-bit process reads the same
            // key as a 64-bit one.
            IRegistryKey nordeviaSubKey = windowsRegistryReaderService.OpenSubKeyFromBaseKey(
                Microsoft.Win32.RegistryHive.LocalMachine, nordeviaRoot, false, Microsoft.Win32.RegistryView.Registry64);
            if (nordeviaSubKey == null)
                throw new RegistryHandlingException($"Failed to open {nordeviaRoot}");

            try
            {
                // The returned child key belongs to the caller, which disposes it; the parent is
                // disposed here once the child has been opened.
                return windowsRegistryReaderService.OpenSubKey(nordeviaSubKey, wallControlSubKey, false);
            }
            finally
            {
                nordeviaSubKey.Dispose();
            }
        }

        /// <summary>
        /// Each field stays null until its getter first reads the registry.
        /// </summary>
        private int? serverTimeoutInSeconds;
        private int? keepAliveIntervalInSeconds;
        private int? handshakeTimeoutInSeconds;
    }
}
