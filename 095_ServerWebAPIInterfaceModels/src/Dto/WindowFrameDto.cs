/*
 * Pairs a window frame colour style with a user-defined colour value.
 */
using Server.Domain.Models.Frame;
using Server.WebAPI.Interface.Models.Osd;

namespace Server.WebAPI.Interface.Models.Dto
{
    public class WindowFrameDto
    {
        public ColourFrameStyle ColourFrameStyle { get; set; }
        public ColourDto UserDefinedColour { get; set; }
    }
}
