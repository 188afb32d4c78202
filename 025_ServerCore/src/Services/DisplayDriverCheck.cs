/*
 * Checks the display driver the server runs on. Initialise queries the native desktop layer once
 * and keeps its WDDM flag, and IsNordeviaDisplayDriver treats any screen rectangle in the wall
 * topology as proof of the driver. IsCorrectDriverVersion reads DisplayVersion from the "<name>
 * Drivers" entry under the Windows uninstall key, trying the OEM driver name first and then
 * "Nordevia". It compares the first three numeric parts of that version with the 7.3.0 minimum.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using NativeAPIs.SolletroDesktopEasy;
using Server.Core.Interface.Services;
using Server.WebAPI.InternalInterface.Services;
using Shared.Branding.Infrastructure;
using Shared.Licensing.Interface;

namespace Server.Core.Services
{
    public class DisplayDriverCheck : IDisplayDriverCheck
    {
        private const string UninstallKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        private readonly Version minVersion = new Version(7, 3, 0);

        private readonly ICallbackHubService callbackHubService;
        private readonly ISolletroDesktop solletroDesktop;
        private readonly IWallTopologyService wallTopologyService;
        private readonly IRegistry regService;
        private readonly string oemNameKey;

        public DisplayDriverCheck(ICallbackHubService callbackHubService, ISolletroDesktop solletroDesktop, IWallTopologyService wallTopologyService, IRegistry regService, IBrandingBootstrapper brandingBootstrapper)
        {
            this.callbackHubService = callbackHubService;
            this.solletroDesktop = solletroDesktop;
            this.wallTopologyService = wallTopologyService;
            this.regService = regService;
            oemNameKey = brandingBootstrapper.OEMStrings["OEM_DRIVER_NAME"];
        }

        /// <summary>
        /// Set after the first Initialise, so later calls skip the native initialise.
        /// </summary>
        private bool initialised = false;

        public string MinimumRequiredVersion => $"{minVersion}";

        public bool IsWddm { get; private set; }

        public void Initialise()
        {
            if (initialised)
                return;

            solletroDesktop.Initialise();
            IsWddm = solletroDesktop.IsWddm;
            initialised = true;
        }

        public bool IsNordeviaDisplayDriver()
        {
            return wallTopologyService.WallTopology.ScreenRectangles.Any();
        }

        public bool IsCorrectDriverVersion()
        {
            // A blank OEM driver name fails the check at once; the "Nordevia" fallback is not
            // tried.
            if (string.IsNullOrWhiteSpace(oemNameKey))
            {
                return false;
            }

            // adjustMajor stays 0, so the major part is compared as read.
            int adjustMajor = 0;
            string displayVersion = GetVersionFromUninstallRegistry(oemNameKey);

            if (string.IsNullOrWhiteSpace(displayVersion))
            {
                displayVersion = GetVersionFromUninstallRegistry("Nordevia");
                if (string.IsNullOrWhiteSpace(displayVersion))
                {
                    return false;
                }
            }

            // Example: "v7.3.12" becomes parts 7, 3 and 12, and 7.3.12 >= 7.3.0 gives true; "6.9"
            // becomes 6.9.0, which gives false.
            string[] versionParts = SplitVersion(displayVersion);
            int majorVersion = GetVersionPart(VersionPart.Major, versionParts) + adjustMajor;
            int minorVersion = GetVersionPart(VersionPart.Minor, versionParts);
            int releaseVersion = GetVersionPart(VersionPart.Release, versionParts);

            var currentVersion = new Version(majorVersion, minorVersion, releaseVersion);

            NativeDiagnostics.Log($"Current driver version detected as {currentVersion}");

            return currentVersion >= minVersion;
        }

        private string GetVersionFromUninstallRegistry(string oemName = "Nordevia")
        {
            return regService.GetValue($"{UninstallKeyPath}\\{oemName} Drivers", "DisplayVersion", string.Empty);
        }

        private string[] SplitVersion(string versionString)
        {
            // Everything but digits and dots is dropped, so digits in a suffix join the last part;
            // an empty part, as when "v.7.3" becomes ".7.3", makes int.Parse throw
            // FormatException.
            var sanitisedVersionSubstring = Regex.Replace(versionString, "[^0-9.]", string.Empty);
            string[] parts = sanitisedVersionSubstring.Split('.');
            return parts;
        }

        private int GetVersionPart(VersionPart part, string[] versionParts)
        {
            // Missing parts count as 0, so ["8"] gives 8.0.0; parts past the third are never read.
            if ((versionParts?.Length ?? 0) < (int)part + 1)
            {
                return 0;
            }

            return int.Parse(versionParts[(int)part]);
        }

        private enum VersionPart
        {
            Major = 0,
            Minor = 1,
            Release = 2
        }
    }
}
