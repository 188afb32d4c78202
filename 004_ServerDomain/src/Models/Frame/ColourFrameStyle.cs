/*
 * Lists the styles of a coloured frame, with Wall as the zero default.
 */
namespace Server.Domain.Models.Frame
{
    public enum ColourFrameStyle
    {
        Wall,
        Source,
        UserDefined,
        Solid,
        SCC,
        IncludeMatchingColour
    }
}
