namespace NativeAPIs.RgbManaged.Audio.Native;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The callbacks the RGB Easy audio functions invoke.
/// </summary>
public class AudioDelegates
{
    /// <summary>
    /// Receives captured audio data.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void RgbAudioCaptureCallBack(IntPtr audioHandle, ref AudioData audioData, uint notifyArg);
}
