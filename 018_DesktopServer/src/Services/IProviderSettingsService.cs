/*
 * Maps user configurable settings onto provider configs. The first method returns a
 * ProviderConfigBase. The second returns void, so it hands nothing back to its caller.
 */
using DesktopServer.Core.Interface.Models;
using Shared.Sources.Models;

namespace DesktopServer.Services
{
    public interface IProviderSettingsService
    {
        ProviderConfigBase UpdateUserConfigurableSettings(ProviderConfigBase providerConfig,
            UserConfigurableSettings userConfigurableSettings);

        void UpdateProviderConfigFromUserConfigurableSettings(ProviderConfigBase providerConfig,
            UserConfigurableSettings userConfigurableSettings);
    }
}
