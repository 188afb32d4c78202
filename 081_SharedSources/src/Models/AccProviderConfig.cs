/*
 * Defaults for the AccProvider file-based source type; Newtonsoft.Json calls the marked
 * constructor first, so these values stand only where stored JSON sets no value.
 */
namespace Shared.Sources.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Server.Domain.Models.Defaults.Interface;
    using Shared.Sources.Enums;

    /// <inheritdoc />
    public class AccProviderConfig : FileBasedProviderConfigBase, IAspectRatioSupportedProviderConfig, IDefaultProviderConfig
    {
        #region Constructors and Destructors

        /// <inheritdoc />
        [JsonConstructor]
        public AccProviderConfig()
        {
            this.AspectRatioLockedByDefault = true;
            // Lower-case extensions with a leading dot; .gif is also listed by the image provider.
            this.FileFilters = new List<string> { ".avi", ".mov", ".mp4", ".mpg", ".wmv", ".gif" };
            this.MediaDirectoryName = "VideoMedia";
            this.ProviderName = "AccProvider";
            this.ProviderDefaults = null;
            // Of the shown file-based configs, only this one sets a migration version and enables
            // migration.
            this.FileFilterMigrationVersion = 1;
            this.ProviderConfigSupportsMigration = true;
        }

        #endregion

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.AccProvider;

        /// <inheritdoc />
        public bool AspectRatioLockedByDefault { get; set; }

        /// <inheritdoc />
        public ISourceDefaults ProviderDefaults { get; set; }
    }
}
