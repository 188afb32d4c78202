namespace Shared.Sources.Models
{
    using System.Drawing;
    using Server.Domain.Models.Defaults.Interface;
    using Newtonsoft.Json;
    using Shared.Sources.Enums;

    /// <summary>
    ///     A configuration file for a rgb source.
    /// </summary>
    public class RgbProviderConfig : ProviderConfigBase, IAspectRatioSupportedProviderConfig, IDefaultProviderConfig
    {
        /// <inheritdoc />
        [JsonConstructor]
        public RgbProviderConfig()
        {
            Color color = Color.Black;

            var noSignalBackgroundColor = "#00" + $"{color.R:X2}" + $"{color.G:X2}" + $"{color.B:X2}";

            this.ProviderName = "RgbProvider";
            this.AspectRatioLockedByDefault = true;
            this.NoSignalText = "No Signal";
            this.InvalidSignalText = "Invalid Signal";
            this.NoSignalBackgroundColor = noSignalBackgroundColor;
            this.InvalidSignalBackgroundColor = noSignalBackgroundColor;
            this.ProviderDefaults = null;
            this.VisionStreamingPort = 8584;
            this.AutomaticReconnection = false;
        }

        /// <inheritdoc />
        public override ProviderType ProviderType => ProviderType.RgbProvider;

        /// <inheritdoc />
        public bool AspectRatioLockedByDefault { get; set; }

        /// <summary>Gets or sets the no signal text.</summary>
        /// <value>The no signal text.</value>
        public string NoSignalText { get; set; }

        /// <summary>Gets or sets the background color of the no signal.</summary>
        /// <value>The background color of the no signal.</value>
        public string NoSignalBackgroundColor { get; set; }

        /// <summary>Gets or sets the invalid signal text.</summary>
        /// <value>The invalid signal text.</value>
        public string InvalidSignalText { get; set; }

        /// <summary>Gets or sets the background color of the invalid signal.</summary>
        /// <value>The background color of the invalid signal.</value>
        public string InvalidSignalBackgroundColor { get; set; }

        /// <inheritdoc />
        public ISourceDefaults ProviderDefaults { get; set; }

        /// <summary>
        ///     Gets or sets the port number that Vision will use to stream the sources live preview.
        /// </summary>
        public ulong VisionStreamingPort { get; set; }

        /// <summary>
        ///     Gets or sets the automatic reconnection flag for the Vision renderer.
        ///     If a remote source provider fails to connect automatic reconnection must be on
        /// </summary>
        public bool AutomaticReconnection { get; set; }
    }
}
