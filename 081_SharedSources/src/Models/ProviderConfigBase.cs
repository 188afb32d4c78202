namespace Shared.Sources.Models
{
    using System;
    using System.Collections.Generic;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration base.
    /// </summary>
    public abstract class ProviderConfigBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ProviderConfigBase" /> class.
        /// </summary>
        protected ProviderConfigBase()
        {
            this.DefaultCarouselDuration = TimeSpan.FromSeconds(15);
            this.ExtendedSettings = new Dictionary<string, string>();
            this.IsEnabled = true;
        }

        /// <summary>Gets or sets the identifier.</summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>Gets or sets the name of the provider.</summary>
        /// <value>The name of the provider.</value>
        public string ProviderName { get; set; }

        /// <summary>Gets the provider type.</summary>
        /// <value>The type of the provider.</value>
        public abstract ProviderType ProviderType { get; }

        /// <summary>Gets or sets a value indicating whether this instance is enabled.</summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled { get; set; }

        /// <summary>Gets or sets the default duration of the carousel.</summary>
        /// <value>The default duration of the carousel.</value>
        public TimeSpan DefaultCarouselDuration { get; set; }

        /// <summary>Gets or sets the last updated.</summary>
        /// <value>The last updated.</value>
        public DateTime LastUpdated { get; set; }

        /// <summary>Gets or sets the extended settings.</summary>
        /// <value>
        ///     The extended settings.
        /// </value>
        public Dictionary<string, string> ExtendedSettings { get; set; }
    }
}
