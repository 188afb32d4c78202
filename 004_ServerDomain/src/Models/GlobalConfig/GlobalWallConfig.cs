using Newtonsoft.Json;

namespace Server.Domain.Models.GlobalConfig
{
    /// <summary>
    /// Represents the source of the configuration.
    /// </summary>
    public class GlobalWallConfig : IGlobalWallConfig
    {
        /// <summary>
        /// Gets or sets the web browser configuration.
        /// </summary>
        public BrowserConfiguration BrowserConfiguration { get; set; }

        public FeatureToggles FeatureToggles { get; set; }

        /// <summary>
        /// Gets or sets the enable Swagger UI.
        /// </summary>
        public bool EnableSwaggerUI { get; set; }
    }
}
