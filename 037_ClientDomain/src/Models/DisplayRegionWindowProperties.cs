/*
 * Holds the aspect-ratio and size-link settings for a region window plus its command-line window
 * number. The copy constructor lets a region take its own instance instead of sharing one.
 */
namespace Client.Domain.Models
{
    /// <summary>
    /// Window properties of a display region.
    /// </summary>
    public class DisplayRegionWindowProperties : IDisplayRegionWindowProperties
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="DisplayRegionWindowProperties"/> class.
        /// </summary>
        public DisplayRegionWindowProperties()
        {
            // Defaults: a ratio of 1, both links off, and a window number of -1 until a value is
            // copied in.
            this.DimensionsLinkedToAspectRatio = 1;
            this.CommandLineWindowNumber = -1;
            this.IsAspectRatioLinked = false;
            this.IsDimensionsLinked = false;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DisplayRegionWindowProperties"/> class
        /// by copying the supplied properties.
        /// </summary>
        /// <param name="windowProperties">
        /// The properties to copy.
        /// </param>
        public DisplayRegionWindowProperties(IDisplayRegionWindowProperties windowProperties)
        {
            // Copies all four values. The argument must not be null, since its members are read
            // directly.
            this.CommandLineWindowNumber = windowProperties.CommandLineWindowNumber;
            this.IsAspectRatioLinked = windowProperties.IsAspectRatioLinked;
            this.IsDimensionsLinked = windowProperties.IsDimensionsLinked;
            this.DimensionsLinkedToAspectRatio = windowProperties.DimensionsLinkedToAspectRatio;
        }

        public bool IsAspectRatioLinked { get; set; }

        public bool IsDimensionsLinked { get; set; }

        public double DimensionsLinkedToAspectRatio { get; set; }

        public int CommandLineWindowNumber { get; set; }
    }
}
