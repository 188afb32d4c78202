/*
 * Frame drawing settings for a wall: thickness, whether frames are shown, and a WPF colour.
 */
namespace DesktopServer.Domain.Models
{
    public class WallFrameModel
    {
        public int Thickness { get; set; }

        public bool FramesEnabled { get; set; }


        public System.Windows.Media.Color WallFrameColour { get; set; }
    }
}
