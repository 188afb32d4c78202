namespace Shared.Sources.Models
{
    using System.Collections.Generic;

    /// <summary>
    ///     A configuration base for file providers.
    /// </summary>
    public abstract class FileBasedProviderConfigBase : ProviderConfigBase
    {
        /// <summary>Gets or sets the file filters.</summary>
        /// <value>The file filters.</value>
        public List<string> FileFilters { get; set; }

        /// <summary>
        ///     Gets or sets the current version of the file filter, to be compared against the current version defined in the
        ///     software
        /// </summary>
        /// <value>An int.</value>
        public int FileFilterMigrationVersion { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the file filter schema has been migrated to the current version or not.
        /// </summary>
        /// <value>Whether the provider config supports migration</value>
        public bool ProviderConfigSupportsMigration { get; set; }

        /// <summary>
        ///     Gets or sets the name of the media directory.
        /// </summary>
        /// <value>The name of the media directory.</value>
        public string MediaDirectoryName { get; set; }
    }
}
