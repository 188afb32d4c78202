/*
 * Names nine anchor positions of a three-by-three grid, row by row, with values 0 to 8.
 */
namespace Server.WebAPI.Interface.Models.Enums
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
