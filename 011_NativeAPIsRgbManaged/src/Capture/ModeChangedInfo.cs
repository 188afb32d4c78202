using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.RgbManaged.Capture
{
    /// <summary>
    /// A struct containing information for when the capture mode changes while the application
    /// is running. This includes information related to the refresh rate, line rate, number of lines,
    /// interlaced flag, and signal type.
    /// </summary>
    public struct ModeChangedInfo
    {
        /// <summary>
        /// The refresh rate of the signal currently being captured (in kHz).
        /// </summary>
        public uint RefreshRate { get; set; }

        /// <summary>
        /// The line rate of the signal currently being captured.
        /// </summary>
        public uint LineRate { get; set; }

        /// <summary>
        /// The number of total lines in the signal currently being captured.
        /// </summary>
        public uint TotalNumberOfLines { get; set; }

        /// <summary>
        /// Indicates whether the signal is interlaced or not.
        /// </summary>
        public bool Interlaced { get; set; }

        /// <summary>
        /// Indicates whether the signal is DVI or not.
        /// </summary>
        public bool Dvi { get; set; }

        /// <summary>
        /// Indicates the type of signal.
        /// </summary>
        public SignalType SignalType { get; set; }
    }
}
