/*
 * Maps between each provider's stored configuration and the UserConfigurableSettings object that
 * the settings UI edits. The first method copies values out, keyed by ProviderType. The second
 * copies them back. Both decide which parts apply by testing the config against capability
 * interfaces and the concrete RGB and SQX config types. The two directions must stay symmetric,
 * because write-back reads by ProviderType the dictionary entries and settings objects that the
 * read side created.
 */
using DesktopServer.Core.Interface.Models;
using Shared.Sources.Models;
using Shared.Sources.Services;
using System.Windows.Media;
using Core.Utility.Extensions;

namespace DesktopServer.Services
{
    public class ProviderSettingsService : IProviderSettingsService
    {
        private readonly IProviderConfigurationService providerConfigurationService;

        public ProviderSettingsService(IProviderConfigurationService providerConfigurationService)
        {
            this.providerConfigurationService = providerConfigurationService;
        }

        /// <summary>
        /// Called once per provider config, with one settings object shared across all of them.
        /// With the plain dictionaries the caller creates, a second config of the same ProviderType
        /// makes Add throw. VisionSettings and SqxSettings are single slots, so if several RGB or
        /// SQX configs exist, the last one processed wins. The config itself is returned unchanged.
        /// </summary>
        public ProviderConfigBase UpdateUserConfigurableSettings(ProviderConfigBase providerConfig, UserConfigurableSettings userConfigurableSettings)
        {
            // The aspect-ratio lock and carousel buffer stay unset for providers without those
            // capabilities. On write-back, the ?? operators replace a missing value with false or
            // default.
            CommonSettings commonSettings = new CommonSettings()
            {
                DefaultCarouselDuration = providerConfig.DefaultCarouselDuration
            };

            if (providerConfig is IAspectRatioSupportedProviderConfig aspectRatioSupportedProviderConfig)
                commonSettings.DefaultAspectRatioLocked = aspectRatioSupportedProviderConfig.AspectRatioLockedByDefault;

            if (providerConfig is ICarouselBufferSupportedProviderConfig carouselBufferSupportedProviderConfig)
                commonSettings.DefaultCarouselBuffer = carouselBufferSupportedProviderConfig.DefaultCarouselBuffer;

            // Only providers with defaults get an entry here. Write-back indexes the same key
            // under the same type test, so the two tests must match.
            if (providerConfig is IDefaultProviderConfig defaultProviderConfig)
                userConfigurableSettings.ProviderDefaultSettings.Add(providerConfig.ProviderType, defaultProviderConfig.ProviderDefaults);

            userConfigurableSettings.ProviderCommonSettings.Add(providerConfig.ProviderType, commonSettings);

            if (providerConfig is RgbProviderConfig rgbProviderConfig)
                userConfigurableSettings.VisionSettings = GetVisionSettings(rgbProviderConfig);

            if (providerConfig is SqxProviderConfig sqxProviderConfig)
                userConfigurableSettings.SqxSettings = GetSqxSettings(sqxProviderConfig);

            return providerConfig;
        }

        /// <summary>
        /// WPF's ColorConverter parses the stored colour strings and throws on text it cannot
        /// parse. The cast to Color assumes a colour rather than a brush string. For example,
        /// "#80FF0000" parses with A=0x80 and, after the lines below, becomes opaque red #FFFF0000.
        /// </summary>
        private static VisionSettings GetVisionSettings(RgbProviderConfig rgbProviderConfig)
        {
            VisionSettings visionSettings = new VisionSettings
            {
                InvalidSignalText = rgbProviderConfig.InvalidSignalText,
                InvalidSignalBackgroundColour =
                    (Color) ColorConverter.ConvertFromString(rgbProviderConfig
                        .InvalidSignalBackgroundColor),
                NoSignalText = rgbProviderConfig.NoSignalText,
                NoSignalBackgroundColour =
                    (Color) ColorConverter.ConvertFromString(rgbProviderConfig
                        .NoSignalBackgroundColor),
                VisionStreamingPort = rgbProviderConfig.VisionStreamingPort,
                AutomaticReconnection = rgbProviderConfig.AutomaticReconnection
            };
            //Set the alpha channel to 255
            visionSettings.InvalidSignalBackgroundColour = Color.FromRgb(
                visionSettings.InvalidSignalBackgroundColour.R, visionSettings.InvalidSignalBackgroundColour.G,
                visionSettings.InvalidSignalBackgroundColour.B);

            // The no-signal colour gets the same opacity treatment, keeping only its R, G and B
            // values.
            visionSettings.NoSignalBackgroundColour = Color.FromRgb(
                visionSettings.NoSignalBackgroundColour.R, visionSettings.NoSignalBackgroundColour.G,
                visionSettings.NoSignalBackgroundColour.B);

            return visionSettings;
        }

        /// <summary>
        /// Copies the single SQX-specific flag into its own settings object.
        /// </summary>
        private static SqxSettings GetSqxSettings(SqxProviderConfig sqxProviderConfig)
        {
            SqxSettings sqxSettings = new SqxSettings()
            {
                DisableLocalDecoding = sqxProviderConfig.DisableLocalDecoding
            };

            return sqxSettings;
        }

        /// <summary>
        /// Reverse of UpdateUserConfigurableSettings. The dictionary indexers throw
        /// KeyNotFoundException if the settings lack this config's ProviderType. The settings must
        /// therefore have been built from the same set of provider configs.
        /// </summary>
        public void UpdateProviderConfigFromUserConfigurableSettings(ProviderConfigBase providerConfig, UserConfigurableSettings userConfigurableSettings)
        {
            providerConfig.DefaultCarouselDuration =
                userConfigurableSettings.ProviderCommonSettings[providerConfig.ProviderType]
                    .DefaultCarouselDuration;

            if (providerConfig is IAspectRatioSupportedProviderConfig aspectRatioSupportedProviderConfig)
                aspectRatioSupportedProviderConfig.AspectRatioLockedByDefault = userConfigurableSettings
                    .ProviderCommonSettings[providerConfig.ProviderType]
                    .DefaultAspectRatioLocked ?? false;

            // A missing buffer value becomes the default of its type.
            if (providerConfig is ICarouselBufferSupportedProviderConfig carouselBufferSupportedProviderConfig)
                carouselBufferSupportedProviderConfig.DefaultCarouselBuffer =
                    userConfigurableSettings.ProviderCommonSettings[providerConfig.ProviderType]
                        .DefaultCarouselBuffer ?? default;

            if (providerConfig is IDefaultProviderConfig defaultProviderConfig)
                defaultProviderConfig.ProviderDefaults =
                    userConfigurableSettings.ProviderDefaultSettings[providerConfig.ProviderType];

            // VisionSettings is read here without a null check. It is populated on the read side
            // for any RgbProviderConfig, so it must be present. Colours are turned back into
            // strings through the ToHex extension.
            if (providerConfig is RgbProviderConfig rgbProviderConfig)
            {
                rgbProviderConfig.InvalidSignalBackgroundColor =
                userConfigurableSettings.VisionSettings.InvalidSignalBackgroundColour.ToHex();

                rgbProviderConfig.InvalidSignalText =
                userConfigurableSettings.VisionSettings.InvalidSignalText;

                rgbProviderConfig.NoSignalBackgroundColor =
                userConfigurableSettings.VisionSettings.NoSignalBackgroundColour.ToHex();

                rgbProviderConfig.NoSignalText =
                userConfigurableSettings.VisionSettings.NoSignalText;

                rgbProviderConfig.VisionStreamingPort =
                userConfigurableSettings.VisionSettings.VisionStreamingPort;

                rgbProviderConfig.AutomaticReconnection =
                userConfigurableSettings.VisionSettings.AutomaticReconnection;
            }

            // As with VisionSettings, SqxSettings must be non-null whenever an SqxProviderConfig
            // is present.
            if (providerConfig is SqxProviderConfig sqxProviderConfig)
            {
                sqxProviderConfig.DisableLocalDecoding = userConfigurableSettings.SqxSettings.DisableLocalDecoding;
            }
        }
    }
}
