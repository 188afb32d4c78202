/*
 * Groups the user-editable server settings into one object that the settings service reads and
 * saves as a whole. It holds per-provider common and default settings keyed by ProviderType,
 * signal-loss text and colours, a local-decoding switch, browser choice and arguments, and a
 * Swagger UI flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Server.Domain.Models.Defaults.Interface;
using Shared.Data.Enums;
using Shared.Sources.Enums;

namespace DesktopServer.Core.Interface.Models
{
    public class CommonSettings
    {
        /// <summary>
        /// Nullable, unlike DefaultCarouselDuration, so an unset buffer stays distinct from a zero
        /// buffer.
        /// </summary>
        public TimeSpan? DefaultCarouselBuffer { get; set; }
        public TimeSpan DefaultCarouselDuration { get; set; }
        public bool? DefaultAspectRatioLocked { get; set; }
    }

    public class VisionSettings
    {
        public string NoSignalText { get; set; }
        public Color NoSignalBackgroundColour { get; set; }
        public string InvalidSignalText { get; set; }
        public Color InvalidSignalBackgroundColour { get; set; }
        public UInt64 VisionStreamingPort { get; set; }
        public bool AutomaticReconnection { get; set; }
    }

    public class SqxSettings
    {
        public bool DisableLocalDecoding { get; set; }
    }

    public class BrowserConfiguration
    {
        public BrowserControlType BrowserControlType { get; set; }
        public Dictionary<string, string> CommandLineArguments { get; set; }
    }

    public class UserConfigurableSettings
    {
        /// <summary>
        /// Neither dictionary is created here. Callers must assign both before adding entries.
        /// </summary>
        public Dictionary<ProviderType, CommonSettings> ProviderCommonSettings { get; set; }
        public Dictionary<ProviderType, ISourceDefaults> ProviderDefaultSettings { get; set; }
        public VisionSettings VisionSettings { get; set; }
        public SqxSettings SqxSettings { get; set; }
        public BrowserConfiguration BrowserConfiguration { get; set; }
        public bool EnableSwaggerUI { get; set; }
    }
}
