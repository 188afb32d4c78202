namespace NativeAPIs.RgbManaged.Audio.Native;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Audio data.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct AudioData
{
    /// <summary>
    /// The size of the structure.
    /// </summary>
    public uint Size;

    /// <summary>
    /// Start time.
    /// </summary>
    public ulong StartTime;

    /// <summary>
    /// End time.
    /// </summary>
    public ulong EndTime;

    /// <summary>
    /// The audio buffer.
    /// </summary>
    public IntPtr AudioBuffer;
}
