/*
 * Defaults for the SqxProvider, the one shown config that combines file filters, aspect-ratio
 * locking, a carousel buffer and source defaults. The constructor that Newtonsoft.Json calls sets
 * video extensions, the DecodeVideoMedia folder and a five-second buffer; stored JSON values
 * replace any it supplies.
 */
namespace Shared.Sources.Models
{
    using System;
    using System.Collections.Generic;
    using Server.Domain.Models.Defaults.Interface;
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for a sqx source.
    /// </summary>
    public class SqxProviderConfig : FileBasedProviderConfigBase, IAspectRatioSupportedProviderConfig, ICarouselBufferSupportedProviderConfig, IDefaultProviderConfig
    {
        /// <inheritdoc />
        [JsonConstructor]
        public SqxProviderConfig()
        {
            this.AspectRatioLockedByDefault = true;
            this.DefaultCarouselBuffer = TimeSpan.FromSeconds(5);
            this.ProviderName = "SqxProvider";
            // Same video extensions as the Acc config, but without .gif.
            this.FileFilters = new List<string> { ".avi", ".mov", ".mp4", ".mpg", ".wmv" };
            this.MediaDirectoryName = "DecodeVideoMedia";
            this.ProviderDefaults = null;
            this.DisableLocalDecoding = false;
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.SqxProvider;

        /// <inheritdoc />
        public bool AspectRatioLockedByDefault { get; set; }

        /// <inheritdoc />
        public TimeSpan DefaultCarouselBuffer { get; set; }

        /// <inheritdoc />
        public ISourceDefaults ProviderDefaults { get; set; }

        /// <summary>
        /// Defaults to false in the constructor; no other shown code reads it.
        /// </summary>
        public bool DisableLocalDecoding { get; set; }
    }
}
