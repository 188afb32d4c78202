namespace NativeAPIs.RgbManaged.Audio.Native;

/// <summary>
/// Audio sample rate.
/// </summary>
public enum AudioSampleRate
{
    /// <summary>
    /// Sample rate of 32kHz.
    /// </summary>
    SampleRate32000 = 32000,

    /// <summary>
    /// Sample rate of 44.1kHz.
    /// </summary>
    SampleRate44100 = 44100,

    /// <summary>
    /// Sample rate of 48kHz.
    /// </summary>
    SampleRate48000 = 48000,

    /// <summary>
    /// Sample rate of 96kHz.
    /// </summary>
    SampleRate96000 = 96000,
}
