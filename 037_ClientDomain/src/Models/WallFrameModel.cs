/*
 * Wall frame settings: thickness, an enable flag and a WPF colour.
 */
using System.Windows.Media;

namespace Client.Domain.Models
{
    public class WallFrameModel
    {
        public int Thickness { get; set; }

        public bool FramesEnabled { get; set; }

        public Color WallFrameColour { get; set; }
    }
}
