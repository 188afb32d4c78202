/*
 * Defaults for the PDF provider: a single .pdf filter, the PdfMedia folder and empty source
 * defaults, set by the constructor Newtonsoft.Json calls before stored values are applied.
 */
namespace Shared.Sources.Models
{
    using System.Collections.Generic;
    using Server.Domain.Models.Defaults.Interface;
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for a pdf source.
    /// </summary>
    public class PdfProviderConfig : FileBasedProviderConfigBase, IDefaultProviderConfig
    {
        /// <inheritdoc />
        [JsonConstructor]
        public PdfProviderConfig()
        {
            this.FileFilters = new List<string> { ".pdf" };
            this.MediaDirectoryName = "PdfMedia";
            this.ProviderName = "PdfProvider";
            // Starts null; the property satisfies IDefaultProviderConfig, but no defaults are
            // created here.
            this.ProviderDefaults = null;
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.PdfProvider;

        /// <inheritdoc />
        public ISourceDefaults ProviderDefaults { get; set; }
    }
}
