namespace Shared.Data.Models.Sources.Defaults.Enum
{
    /// <summary>
    /// Enum <c>DefaultTypesDb</c> contains a list of all Setting/Property names for all Sources which has a
    /// globally configurable default value.
    /// </summary>
    public enum DefaultTypesDb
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
        EncryptionMode,
        ShowPermanently,
        Linespacing,
        ZoomFactor,
        ScrollOffsetX,
        ScrollOffsetY,
        ViewMode,
        AspectRatioLocked,
        BorderColourNotSelectable,
        BorderColourSelectable,
        RotationAngle,
        Interlacing,
        RgbPixelFormat,
        FanCorrectionFactor,
        VolumeZoomFactor,
        SqxSyncMode,
        AesType,
        HorizontalAlignment,
        VerticalAlignment,
        MinimumWidth,
        MinimumHeight
    }
}
