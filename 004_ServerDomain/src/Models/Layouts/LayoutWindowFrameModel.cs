/*
 * Region frame settings: a colour frame style and a user-defined ARGB colour.
 */
namespace Server.Domain.Models.Layouts
{
    using Server.Domain.Models.Frame;

    public class LayoutWindowFrameModel
    {
        public ColourFrameStyle ColourFrameStyle { get; set; }

        public int UserDefinedColourArgb { get; set; }
    }
}
