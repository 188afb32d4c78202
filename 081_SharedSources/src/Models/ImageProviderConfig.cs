/*
 * Defaults for the image file provider: still-image extensions and the ImageMedia folder, set in
 * the constructor Newtonsoft.Json uses before applying stored values.
 */
namespace Shared.Sources.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for a image source.
    /// </summary>
    public class ImageProviderConfig : FileBasedProviderConfigBase
    {
        /// <inheritdoc />
        [JsonConstructor]
        public ImageProviderConfig()
        {
            // Each spelling needs its own entry, since extensions are kept as whole strings with a
            // leading dot.
            this.FileFilters = new List<string> { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tiff" };
            this.MediaDirectoryName = "ImageMedia";
            this.ProviderName = "ImageProvider";
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.ImageProvider;
    }
}
