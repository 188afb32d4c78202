namespace Server.Domain.Models.Defaults.Enum
{
    public enum DefaultTypes
    {
        AspectRatio,
        Jitter,
        Caching,
        Zoom,
        HScroll,
        VScroll,
        Refresh,
        ScaleType,
        PageNumber,
        ToolbarEnabled,
        Rotation,
        Deinterlace,
        PixelFormat,
        BorderColour,
        BorderAltColour,
        FrameColour,
        AudioSynchronisation,
        EncryptionMode
    }
}
