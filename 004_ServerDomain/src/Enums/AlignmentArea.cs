/*
 * Names the nine positions of a three-by-three grid, read row by row from the top left.
 */
namespace Server.Domain.Enums
{
    public enum AlignmentArea
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }
}
