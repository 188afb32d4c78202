namespace Client.ServiceReference.WebAPI.WallServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum SourcePropertyIcon
    {
        AspectRatio = 0,

        ApplicationPath = 1,

        AudioEnabled = 2,

        Brightness = 3,

        ColourDomain = 4,

        CommandLine = 5,

        Contrast = 6,

        CropDimensions = 7,

        Deinterlace = 8,

        Equalisation = 9,

        FileLocation = 10,

        GlobalSourceLibrary = 11,

        Hue = 12,

        Icon = 13,

        LinkRate = 14,

        LocalSourceLibrary = 15,

        Name = 16,

        PixelFormat = 17,

        RefreshRateHz = 18,

        RefreshRateTimed = 19,

        Resolution = 20,

        Rotation = 21,

        Saturation = 22,

        SignalType = 23,

        URL = 24,

        VideoStandard = 25,

        WindowTitle = 26,

        Ganging = 27,

        Cropping = 28,

        Refresh = 29,

        VerticalPixelOffset = 30,

        Input = 31,

        RemoteConnection = 32,

        Jitter = 33,

        Cache = 34,

        Zoom = 35,

        HorizontalPixelOffset = 36,

        TransportProtocol = 37,

        Password = 38,

        PageNumber = 39,

        ViewMode = 40,

        ToolbarEnabled = 41,

        BorderColour = 42,

        BorderAltColour = 43,

        StreamUrlType = 44,

        FrameColour = 45,

        CaptureRate = 46,

        BrowserControl = 47,

        AudioSynchronisation = 48,

        EncryptionMode = 49,

        EncryptionKey = 50,

        Encryption = 51,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public enum SourcePropertyType
    {
        Unknown = 0,

        Name = 1,

        AspectRatio = 2,

        FileLocation = 3,

        URL = 4,

        MediaLocation = 5,

        Resolution = 6,

        SignalType = 7,

        SourceRefreshRate = 8,

        VideoStandard = 9,

        CaptureRefreshRate = 10,

        DeinterlaceMode = 11,

        ColourDomain = 12,

        LinkRate = 13,

        Rotation = 14,

        Equalisation = 15,

        PixelFormat = 16,

        Brightness = 17,

        Contrast = 18,

        RgbReset = 19,

        Hue = 20,

        Saturation = 21,

        AudioEnabled = 22,

        CropDimensions = 23,

        VncHostAddress = 24,

        VncPassword = 25,

        ApplicationPath = 26,

        ApplicationCommandLine = 27,

        ApplicationIcon = 28,

        ApplicationWindowTitle = 29,

        Ganging = 30,

        Cropping = 31,

        BrowserRefreshInterval = 32,

        BrowserVerticalPixelOffset = 33,

        InputNumber = 34,

        RemoteConnection = 35,

        Jitter = 36,

        Cache = 37,

        Authentication = 38,

        Zoom = 39,

        BrowserHorizontalPixelOffset = 40,

        TransportProtocol = 41,

        Password = 42,

        PageNumber = 43,

        ViewMode = 44,

        ToolbarEnabled = 45,

        PdfHorizontalOffset = 46,

        PdfVerticalOffset = 47,

        PdfZoom = 48,

        OnDemandURL = 49,

        BorderColour = 50,

        BorderAltColour = 51,

        StreamUrlType = 52,

        FrameColour = 53,

        StreamUri = 54,

        BrowserControl = 55,

        AudioSynchronisation = 56,

        EncryptionMode = 57,

        EncryptionKey = 58,

        Encryption = 59,
    }
}
