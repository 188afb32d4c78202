/*
 * Carries wall frame settings: thickness, whether frames are enabled, and their colour.
 */
using Server.WebAPI.Interface.Models.Osd;

namespace Server.WebAPI.Interface.Models.Dto
{
    public class WallFrameModelDto
    {
        public int Thickness { get; set; }
        public bool FramesEnabled { get; set; }
        public ColourDto WallFrameColour { get; set; }
    }
}
