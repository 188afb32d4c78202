/*
 * Frame thickness, enable flag and colour, using the WPF Color type.
 */
using System.Windows.Media;

namespace Shared.Data.Models.Sources {
    public class WallFrameDataModel {
        public int Thickness { get; set; }

        public bool FramesEnabled { get; set; }

        public Color WallFrameColour { get; set; }
    }
}
