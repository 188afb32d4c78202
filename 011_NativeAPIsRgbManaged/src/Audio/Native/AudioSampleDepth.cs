namespace NativeAPIs.RgbManaged.Audio.Native;

/// <summary>
/// Audio sample depth.
/// </summary>
public enum AudioSampleDepth
{
    /// <summary>
    /// Sample depth of 16 bits.
    /// </summary>
    SampleDepth16 = 16,

    /// <summary>
    /// Sample depth of 24 bits.
    /// </summary>
    SampleDepth24 = 24,
}
