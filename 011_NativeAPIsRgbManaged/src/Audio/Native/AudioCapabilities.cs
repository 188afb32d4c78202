namespace NativeAPIs.RgbManaged.Audio.Native;

using System.Runtime.InteropServices;

/// <summary>
/// Audio capabilities.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct AudioCapabilities
{
    /// <summary>
    /// Size of the structure.
    /// </summary>
    public uint Size;

    /// <summary>
    /// Channels.
    /// </summary>
    public AudioChannels Channels;

    /// <summary>
    /// Sampling rate.
    /// </summary>
    public AudioSampleRate SampleRate;

    /// <summary>
    /// Sample depth in bits.
    /// </summary>
    public AudioSampleDepth SampleDepth;
}
