/*
 * Names the eight resize grips: four corners, then four sides.
 */
namespace Client.Common.Enums
{
    public enum ResizeHandleType
    {
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft,
        Left,
        Right,
        Top,
        Bottom
    }
}
