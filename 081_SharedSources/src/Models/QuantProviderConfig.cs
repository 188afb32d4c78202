/*
 * Defaults for the QuantProvider, a non-file provider that adds a carousel buffer to the base
 * settings, including the 15-second carousel duration set in ProviderConfigBase.
 */
namespace Shared.Sources.Models
{
    using System;
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for a quant source.
    /// </summary>
    public class QuantProviderConfig : ProviderConfigBase, ICarouselBufferSupportedProviderConfig
    {
        /// <inheritdoc />
        [JsonConstructor]
        public QuantProviderConfig()
        {
            // Zero buffer by default, unlike the five seconds the Sqx config uses.
            this.DefaultCarouselBuffer = TimeSpan.FromSeconds(0);
            this.ProviderName = "QuantProvider";
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.QuantProvider;

        /// <inheritdoc />
        public TimeSpan DefaultCarouselBuffer { get; set; }
    }
}
