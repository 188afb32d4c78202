namespace Shared.Sources.Models
{
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for a remote desktop source.
    /// </summary>
    public class VncProviderConfig : ProviderConfigBase
    {
        /// <inheritdoc />
        [JsonConstructor]
        public VncProviderConfig()
        {
            this.ProviderName = "DpVncProvider";
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.VncProvider;
    }
}
