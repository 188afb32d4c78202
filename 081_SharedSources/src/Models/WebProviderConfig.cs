/*
 * Defaults for the WebProvider, which has no file filters or media folder and only adds nullable
 * source defaults to the base provider settings.
 */
namespace Shared.Sources.Models
{
    using Server.Domain.Models.Defaults.Interface;
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for a web source.
    /// </summary>
    public class WebProviderConfig : ProviderConfigBase, IDefaultProviderConfig
    {
        /// <inheritdoc />
        [JsonConstructor]
        public WebProviderConfig()
        {
            this.ProviderName = "WebProvider";
            // Left null; no source defaults are created for new web configs.
            this.ProviderDefaults = null;
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.WebProvider;

        /// <inheritdoc />
        public ISourceDefaults ProviderDefaults { get; set; }
    }
}
