/*
 * Holds a region's window sizing links for aspect ratio and dimensions, plus a command-line window
 * number.
 */
namespace Server.WebAPI.Interface.Models
{
    public class DisplayRegionWindowPropertiesDto
    {
        public bool IsAspectRatioLinked { get; set; }
        public bool IsDimensionsLinked { get; set; }
        public double DimensionsLinkedToAspectRatio { get; set; }
        public int CommandLineWindowNumber { get; set; }
    }
}
