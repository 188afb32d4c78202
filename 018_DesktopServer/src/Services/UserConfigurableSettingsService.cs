/*
 * Builds the editable settings snapshot from the global wall config and every provider config, and
 * writes an edited snapshot back. Reading fills the browser and Swagger options from the global
 * config, then lets the provider settings service add per-provider entries. Saving runs the
 * reverse mapping for each provider and persists the provider configs. It then notifies clients
 * through the callback hub and the ProviderConfigSaved event, and only after that writes and saves
 * the global values.
 */
using DesktopServer.Core.Interface.Enums;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Services;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.WebAPI.Interface.Services;
using Server.Domain.Models.Defaults.Interface;
using Shared.Sources.Enums;
using Shared.Sources.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DesktopServer.Services
{
    public class UserConfigurableSettingsService : IUserConfigurableSettingsService
    {
        private readonly IGlobalConfigRepository globalConfigRepository;
        private readonly IInternalCallbackHubService internalCallbackHubService;
        private readonly IProviderConfigurationService providerConfigurationService;
        private readonly IProviderSettingsService providerSettingsService;

        /// <summary>
        /// Raised after provider configs are saved and the hub is notified. The event args carry
        /// the tab that triggered the save.
        /// </summary>
        public event EventHandler<SaveProviderConfigEventArgs> ProviderConfigSaved;

        public UserConfigurableSettingsService(
            IGlobalConfigRepository globalConfigRepository,
            IInternalCallbackHubService internalCallbackHubService,
            IProviderConfigurationService providerConfigurationService,
            IProviderSettingsService providerSettingsService)
        {
            this.globalConfigRepository = globalConfigRepository;
            this.internalCallbackHubService = internalCallbackHubService;
            this.providerConfigurationService = providerConfigurationService;
            this.providerSettingsService = providerSettingsService;
        }

        /// <summary>
        /// New, empty dictionaries are created on each call. The provider loop depends on this,
        /// because each provider adds its own key.
        /// </summary>
        public UserConfigurableSettings GetUserConfigurableSettings()
        {
            UserConfigurableSettings userConfigurableSettings = new UserConfigurableSettings()
            {
                BrowserConfiguration = new BrowserConfiguration()
                {
                    BrowserControlType = globalConfigRepository.GlobalWallConfig.BrowserConfiguration.BrowserControlType,
                    CommandLineArguments = globalConfigRepository.GlobalWallConfig.BrowserConfiguration.CommandLineArguments
                },
                EnableSwaggerUI = globalConfigRepository.GlobalWallConfig.EnableSwaggerUI,
                ProviderCommonSettings = new Dictionary<ProviderType, CommonSettings>(),
                ProviderDefaultSettings = new Dictionary<ProviderType, ISourceDefaults>()
            };

            // Each provider config adds its entries to the same settings object. If two configs
            // share a ProviderType, the second Add fails.
            foreach (var providerConfig in providerConfigurationService.ProviderConfigs)
            {
                providerSettingsService.UpdateUserConfigurableSettings(providerConfig, userConfigurableSettings);
            }

            return userConfigurableSettings;
        }

        /// <summary>
        /// The settings must come from GetUserConfigurableSettings over the same provider list,
        /// because write-back looks up each provider by ProviderType. tabType is only forwarded in
        /// the event args.
        /// </summary>
        public async Task SaveUserConfigurableSettingsAsync(UserConfigurableSettings settings, SettingTabType tabType)
        {
            foreach (var providerConfig in providerConfigurationService.ProviderConfigs)
            {
                providerSettingsService.UpdateProviderConfigFromUserConfigurableSettings(providerConfig, settings);
            }

            // If saving provider configs throws, the notification, the event and all global
            // changes are skipped.
            await providerConfigurationService.SaveAllConfigsAsync();
            await internalCallbackHubService.ProviderConfigReloadRequiredAsync();
            // Handlers run synchronously before the global browser and Swagger values change, so
            // they still see the previous global values. An exception in a handler skips the
            // global save.
            ProviderConfigSaved?.Invoke(this, new SaveProviderConfigEventArgs
            {
                TabType = tabType
            });

            // The in-memory global config is changed field by field, and these values persist only
            // through the SaveGlobalConfigsAsync call below.
            globalConfigRepository.GlobalWallConfig.BrowserConfiguration.BrowserControlType = settings.BrowserConfiguration.BrowserControlType;
            globalConfigRepository.GlobalWallConfig.BrowserConfiguration.CommandLineArguments = settings.BrowserConfiguration.CommandLineArguments;

            globalConfigRepository.GlobalWallConfig.EnableSwaggerUI = settings.EnableSwaggerUI;
            await globalConfigRepository.SaveGlobalConfigsAsync();
        }
    }
}
