/*
 * Defaults for the Word document provider, which lists only the .docx extension and stores media
 * under a nested Office\Word folder.
 */
namespace Shared.Sources.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    /// A configuration file for a word source.
    /// </summary>
    public class MsWordProviderConfig : FileBasedProviderConfigBase
    {
        /// <inheritdoc />
        [JsonConstructor]
        public MsWordProviderConfig()
        {
            this.FileFilters = new List<string> { ".docx" };
            // The verbatim string keeps the backslash literal, giving a relative path two folders
            // deep.
            this.MediaDirectoryName = @"Office\Word";
            this.ProviderName = "MsWordProvider";
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.MsWordProvider;
    }
}
