/*
 * Global wall settings with a shared default instance built once by the static constructor:
 * Chromium browser, no command-line arguments, DisableHwndHostLeakFix false and Swagger UI
 * disabled.
 */
using Shared.Data.Enums;
using System.Collections.Generic;

namespace Shared.Data.Models.GlobalConfig {

    /// <summary>
    /// Represents global configurations for Moxie Wall
    /// </summary>
    public class GlobalWallConfig : GlobalConfigBase {

        /// <summary>
        /// Static instance with default values
        /// </summary>
        public static GlobalWallConfig DefaultConfig { get; }
        static GlobalWallConfig() {
            // DefaultConfig is a single shared object with settable members, so changing it
            // changes what every later reader sees; its Id equals the class name.
            DefaultConfig = new GlobalWallConfig {
                Id = nameof(GlobalWallConfig),
                BrowserConfiguration = new BrowserConfiguration {
                    BrowserControlType = BrowserControlType.Chromium,
                    CommandLineArguments = new Dictionary<string, string>()
                },
                FeatureToggles = new FeatureToggles {
                    DisableHwndHostLeakFix = false
                },
                EnableSwaggerUI = false
            };
        }

        public BrowserConfiguration BrowserConfiguration { get; set; }

        public FeatureToggles FeatureToggles { get; set; }

        public bool EnableSwaggerUI { get; set; }
    }

}
