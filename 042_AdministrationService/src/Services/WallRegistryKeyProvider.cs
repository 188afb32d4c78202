/*
 * Builds the wall registry root once, at construction, as SOFTWARE\ followed by the OEM_NAME and
 * OEM_APPLICATION_TAG branding strings joined by a backslash. The property never changes
 * afterwards.
 */
using Shared.Branding.Infrastructure;

namespace Administration.Service.Services
{
    public class WallRegistryKeyProvider : IWallRegistryKeyProvider
    {
        public WallRegistryKeyProvider(IBrandingBootstrapper brandingBootstrapper)
        {
            var companyName = brandingBootstrapper.OEMStrings["OEM_NAME"];
            var managementAppName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            WallsRegistryRoot = @"SOFTWARE\" + companyName + @"\" + managementAppName;
        }

        public string WallsRegistryRoot { get; }
    }
}
