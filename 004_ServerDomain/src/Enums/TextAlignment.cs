/*
 * Lists horizontal text alignments; BannerDefinition stores one, and Left is the zero default.
 */
namespace Server.Domain.Enums
{
    public enum TextAlignment
    {
        Left,
        Centre,
        Right
    }
}
