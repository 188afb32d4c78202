namespace Shared.Data.Enums
{
    /// <summary>
    /// Text alignment for a Banner Dialog banner definition.
    /// </summary>
    public enum TextAlignment
    {
        Left,
        Centre,
        Right
    }
}
