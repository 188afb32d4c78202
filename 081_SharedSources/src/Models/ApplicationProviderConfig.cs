namespace Shared.Sources.Models
{
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for an application source.
    /// </summary>
    public class ApplicationProviderConfig : ProviderConfigBase
    {
        /// <inheritdoc />
        [JsonConstructor]
        public ApplicationProviderConfig()
        {
            this.ProviderName = "ApplicationProvider";
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.ApplicationProvider;
    }
}
