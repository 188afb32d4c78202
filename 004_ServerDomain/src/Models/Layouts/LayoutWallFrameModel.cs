/*
 * Wall frame settings for a layout origin: thickness, an enabled flag and an ARGB colour.
 */
namespace Server.Domain.Models.Layouts
{
    public class LayoutWallFrameModel
    {
        public int Thickness { get; set; }

        public bool FramesEnabled { get; set; }

        public int WallFrameColourArgb { get; set; }
    }
}
