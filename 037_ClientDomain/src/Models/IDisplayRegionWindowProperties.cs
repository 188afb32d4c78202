namespace Client.Domain.Models
{
    /// <summary>
    /// Describes the behaviour of Source Windows in <see cref="IDisplayRegion"/>
    /// </summary>
    public interface IDisplayRegionWindowProperties
    {
        /// <summary>
        /// If true, the source window's edges will be snapped to the source dimensions.
        /// </summary>
        bool IsAspectRatioLinked { get; set; }

        /// <summary>
        /// If true, Source window's resizing is locked to whatever is set in Width and Height.
        /// Toggling this setting will snap the widow to the supplied dimensions.
        /// </summary>
        bool IsDimensionsLinked { get; set; }

        /// <summary>
        /// Used to group <see cref="ILayout" /> for running Source Windows via command line
        /// </summary>
        int CommandLineWindowNumber { get; set; }

        /// <summary>
        /// If <see cref="IsAspectRatioLinked" /> is true, source window resizing is locked with this value
        /// </summary>
        double DimensionsLinkedToAspectRatio { get; set; }
    }
}
