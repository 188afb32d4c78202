namespace NativeAPIs.RgbManaged.Audio.Native;

/// <summary>
/// Audio source.
/// </summary>
public enum AudioSource
{
    /// <summary>
    /// SDI.
    /// </summary>
    Sdi = 1,

    /// <summary>
    /// HDMI.
    /// </summary>
    Hdmi = 2,

    /// <summary>
    /// Analogue.
    /// </summary>
    Analogue = 3,
}
