/*
 * Supplies the redraw period and interval in milliseconds, read as strings from a subkey under
 * HKEY_LOCAL_MACHINE\SOFTWARE in its 64-bit view, with root and subkey names taken from the
 * branding OEM strings at construction. Each value is read at most once and then cached, defaults
 * included. A missing, unparseable, zero or negative value, or any exception while opening or
 * reading the keys, yields the default: 1000 for the period and 50 for the interval.
 */
using Shared.Branding.Infrastructure;

namespace Server.Provider.Utility.Helpers
{
    using System;

    using global::Core.Utility.Exceptions;
    using global::Core.Utility.Registry;

    public class WindowRedrawTimingHelper : IWindowRedrawTimingHelper
    {
        private const string WindowRedrawPeriodKey = "WindowRedrawPeriod";
        private const string WindowRedrawIntervalKey = "WindowRedrawInterval";

        private readonly string nordeviaRoot;

        private readonly string wallControlSubKey;

        private readonly IRegistryService windowsRegistryReaderService;

        private int? windowRedrawInterval;

        private int? windowRedrawPeriod;

        public WindowRedrawTimingHelper(IBrandingBootstrapper bootstrapper, IRegistryService windowsRegistryReaderService)
        {
            this.windowsRegistryReaderService = windowsRegistryReaderService;

            // Both OEM strings must be present; otherwise the two key names stay null and every
            // read relies on the catch in GetIntRegValue to return its default.
            if (bootstrapper.OEMStrings.TryGetValue("OEM_NAME", out var companyName) && bootstrapper.OEMStrings.TryGetValue("OEM_APPLICATION_TAG", out var applicationName))
            {
                this.nordeviaRoot = @"SOFTWARE\" + companyName;
                this.wallControlSubKey = applicationName;
            }
        }

        public int GetRedrawPeriodInMilliSeconds()
        {
            if (this.windowRedrawPeriod.HasValue)
            {
                return this.windowRedrawPeriod.Value;
            }

            // The result is cached even when it is the default, so a failed read is not retried on
            // later calls.
            this.windowRedrawPeriod = this.GetIntRegValue(WindowRedrawPeriodKey, 1000);
            return this.windowRedrawPeriod.Value;
        }

        public int GetRedrawIntervalInMilliSeconds()
        {
            if (this.windowRedrawInterval.HasValue)
            {
                return this.windowRedrawInterval.Value;
            }

            this.windowRedrawInterval = this.GetIntRegValue(WindowRedrawIntervalKey, 50);
            return this.windowRedrawInterval.Value;
        }

        private int GetIntRegValue(string key, int defaultValue)
        {
            SystemInterface.Microsoft.Win32.IRegistryKey wallControlSectionRegKey = null;
            try
            {
                wallControlSectionRegKey = this.GetWallControlSectionRegKey();
                var regValue = this.windowsRegistryReaderService.GetRegistryStringKeyValue(wallControlSectionRegKey, key);

                // For example "250" gives 250, while "0", "-5", "abc" or a missing value give
                // defaultValue.
                return regValue != null && int.TryParse(regValue, out int value) && value > 0 ? value : defaultValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
            finally
            {
                // Only the subsection key is closed here; GetWallControlSectionRegKey has already
                // closed the root key it opened.
                wallControlSectionRegKey?.Close();
            }
        }

        private SystemInterface.Microsoft.Win32.IRegistryKey GetWallControlSectionRegKey()
        {
            // Opens the root read-only in the 64-bit registry view, so a 32-bit process still
            // reads the 64-bit branch.
            var nordeviaRootRegKey = this.windowsRegistryReaderService.OpenSubKeyFromBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, this.nordeviaRoot, false, Microsoft.Win32.RegistryView.Registry64);
            if (nordeviaRootRegKey != null)
            {
                try
                {
                    var wallControlSectionRegKey = this.windowsRegistryReaderService.OpenSubKey(nordeviaRootRegKey, this.wallControlSubKey, false);

                    return wallControlSectionRegKey;
                }
                finally
                {
                    nordeviaRootRegKey.Close();
                }
            }

            // Thrown when the root can't be opened; GetIntRegValue catches it and returns the
            // default.
            throw new RegistryHandlingException($"Failed to open {this.nordeviaRoot}");
        }
    }
}
