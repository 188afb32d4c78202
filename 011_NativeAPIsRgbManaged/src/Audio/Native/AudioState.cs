namespace NativeAPIs.RgbManaged.Audio.Native;

/// <summary>
/// Audio state.
/// </summary>
public enum AudioState
{
    /// <summary>
    /// Audio stopped.
    /// </summary>
    Stop = 0,

    /// <summary>
    /// Audio acquire data.
    /// </summary>
    Aquire = 1,
}
