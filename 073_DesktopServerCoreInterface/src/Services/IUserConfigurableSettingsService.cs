/*
 * Returns the whole UserConfigurableSettings object synchronously and saves it asynchronously
 * together with a SettingTabType. ProviderConfigSaved hands subscribers event arguments holding
 * such a tab type.
 */
using System;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Enums;
using DesktopServer.Core.Interface.Models;

namespace DesktopServer.Core.Interface.Services
{
    public interface IUserConfigurableSettingsService
    {
        event EventHandler<SaveProviderConfigEventArgs> ProviderConfigSaved;

        UserConfigurableSettings GetUserConfigurableSettings();

        Task SaveUserConfigurableSettingsAsync(UserConfigurableSettings settings, SettingTabType tabType);
    }
}
