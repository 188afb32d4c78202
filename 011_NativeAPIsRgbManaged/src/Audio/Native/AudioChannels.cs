namespace NativeAPIs.RgbManaged.Audio.Native;

/// <summary>
/// Audio channels.
/// </summary>
public enum AudioChannels
{
    /// <summary>
    /// Two audio channels.
    /// </summary>
    Stereo = 2,
}
