namespace Shared.Data.Models.GlobalConfig {

    /// <summary>
    /// Represents specific configurable global settings for Moxie media
    /// </summary>
    public class GlobalMediaConfig : GlobalConfigBase {
        /// <summary>
        /// Static instance with default values
        /// </summary>
        public static GlobalMediaConfig DefaultConfig { get; }
        static GlobalMediaConfig() {
            DefaultConfig = new GlobalMediaConfig {
                GlobalSourceLibraryPath = "",
                Id = nameof(GlobalMediaConfig)
            };
        }
        public string GlobalSourceLibraryPath { get; set; }
    }

}
