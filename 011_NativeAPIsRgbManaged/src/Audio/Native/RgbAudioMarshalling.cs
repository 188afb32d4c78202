namespace NativeAPIs.RgbManaged.Audio.Native;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Marshals the audio functions of the unmanaged RGB Easy library.
/// </summary>
public class RgbAudioMarshalling
{
    /// <summary>
    /// Name or path of the unmanaged RGB Easy library.
    /// </summary>
    private const string DllLocation = "rgbeasy.dll";

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioIsAudioSupported(uint input, out bool isSupported);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioIsHDMISupported(uint input, out bool isSupported);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioIsSDISupported(uint input, out bool isSupported);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioIsAnalogueSupported(uint input, out bool isSupported);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetCapabilities(uint input, uint index, out AudioCapabilities capabilities);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetCapabilitiesCount(uint input, out uint count);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetCapabilities(uint input, uint index);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioOpenInput(AudioDelegates.RgbAudioCaptureCallBack notifyFn, uint notifyArg, uint input, out IntPtr audioHandle);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioCloseInput(IntPtr audioHandle);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioChainOutputBuffer(uint audioHandle, uint numberOfBytes, uint bufferPitch, IntPtr buffer);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioLoadOutputBuffer(uint audioHandle, uint numberOfBytes, uint bufferPitch, out uint bytesWritten, IntPtr buffer);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioReleaseOutputBuffers(uint audioHandle);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetState(IntPtr audioHandle, AudioState state);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetState(IntPtr audioHandle, out AudioState state);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetDigitalChannelPair(uint input, uint channel);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetDigitalChannelPair(uint input, out uint channel);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetDigitalMute(uint input, uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetDigitalMute(uint input, out bool mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetAnalogueBalancedGain(uint input, int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueBalancedGain(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueBalancedGainMinimum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueBalancedGainMaximum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueBalancedGainDefault(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueBalancedGainScale(uint input, out uint scale);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetAnalogueBalancedGainBoost(uint input, uint boost);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueBalancedGainBoost(uint input, out uint boost);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetAnalogueBalancedMute(uint input, uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueBalancedMute(uint input, out uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetAnalogueUnbalancedGain(uint input, int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueUnbalancedGain(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueUnbalancedGainMinimum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueUnbalancedGainMaximum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueUnbalancedGainDefault(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueUnbalancedGainScale(uint input, out uint scale);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetAnalogueUnbalancedMute(uint input, uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetAnalogueUnbalancedMute(uint input, out uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetADCGain(uint input, int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetADCGain(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetADCGainMinimum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetADCGainMaximum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetADCGainDefault(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetADCGainScale(uint input, out uint scale);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetADCMute(uint input, uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetADCMute(uint input, out uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioIsLineOutSupported(uint input, out bool isSupported);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetLineOutSource(uint input, AudioSource source);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetLineOutSource(uint input, out AudioSource source);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetLineOutGain(uint input, int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetLineOutGain(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetLineOutGainMinimum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetLineOutGainMaximum(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetLineOutGainDefault(uint input, out int gain);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetLineOutGainScale(uint input, out uint scale);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSetLineOutMute(uint input, [MarshalAs(UnmanagedType.Bool)] bool mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioGetLineOutMute(uint input, out uint mute);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioSaveConfigurationToRegistry(uint input);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    internal static extern RgbErrorCode RGBAudioDeleteRegistryConfiguration(uint input);
}
