namespace NativeAPIs.RgbManaged.Audio.Native.Interfaces;

using NativeAPIs.RgbManaged.Audio.Native;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Rgb Audio wrapper interface.
/// </summary>
public interface IRgbAudioWrapper
{
    /// <summary>
    /// Is Audio supported.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="isSupported">Whether Audio is supported.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioIsAudioSupported(uint input, out bool isSupported);

    /// <summary>
    /// Is HDMI supported.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="isSupported">Whether HDMI is supported.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioIsHDMISupported(uint input, out bool isSupported);

    /// <summary>
    /// Is SDI supported.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="isSupported">Whether SDI is supported.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioIsSDISupported(uint input, out bool isSupported);

    /// <summary>
    /// Is analogue supported.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="isSupported">Whether analogue is supported.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioIsAnalogueSupported(uint input, out bool isSupported);

    /// <summary>
    /// Get capabilities.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="index">Index.</param>
    /// <param name="capabilities">Capabilities.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetCapabilities(uint input, uint index, out AudioCapabilities capabilities);

    /// <summary>
    /// Gets capabilities count.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="count">Count.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetCapabilitiesCount(uint input, out uint count);

    /// <summary>
    /// Sets capabilities.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="index">Index.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetCapabilities(uint input, uint index);

    /// <summary>
    /// Open input capture of the given type.
    /// </summary>
    /// <param name="notifyFn">Notify function.</param>
    /// <param name="notifyArg">Notify argument.</param>
    /// <param name="input">Input id.</param>
    /// <param name="audioHandle">Audio handle.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioOpenInput(AudioDelegates.RgbAudioCaptureCallBack notifyFn, uint notifyArg, uint input, out IntPtr audioHandle);

    /// <summary>
    /// Closes input capture of the given type and associated resources.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioCloseInput(IntPtr audioHandle);

    /// <summary>
    /// Chain one output buffer to audio device.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <param name="numberOfBytes">Number of bytes.</param>
    /// <param name="bufferPitch">Buffer pitch.</param>
    /// <param name="buffer">Buffer.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioChainOutputBuffer(uint audioHandle, uint numberOfBytes, uint bufferPitch, IntPtr buffer);

    /// <summary>
    /// Loads one output buffer.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <param name="numberOfBytes">Number of bytes.</param>
    /// <param name="bufferPitch">Buffer pitch.</param>
    /// <param name="bytesWritten">Bytes written.</param>
    /// <param name="buffer">Buffer.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioLoadOutputBuffer(uint audioHandle, uint numberOfBytes, uint bufferPitch, out uint bytesWritten, IntPtr buffer);

    /// <summary>
    /// Release all output buffers, this can be called during the output callback.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioReleaseOutputBuffers(uint audioHandle);

    /// <summary>
    /// Sets state.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <param name="state">Audio state.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetState(IntPtr audioHandle, AudioState state);

    /// <summary>
    /// Gets Audio state.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <param name="state">Audio state.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetState(IntPtr audioHandle, out AudioState state);

    /// <summary>
    /// Sets digital channel pair.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="channel">Channel.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetDigitalChannelPair(uint input, uint channel);

    /// <summary>
    /// Gets digital channel pair.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="channel">Channel.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetDigitalChannelPair(uint input, out uint channel);

    /// <summary>
    /// Sets digital mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">The mute state.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetDigitalMute(uint input, uint mute);

    /// <summary>
    /// Gets digital mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">The mute state.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetDigitalMute(uint input, out bool mute);

    /// <summary>
    /// Sets analogue balanced gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetAnalogueBalancedGain(uint input, int gain);

    /// <summary>
    /// Gets analogue balanced gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueBalancedGain(uint input, out int gain);

    /// <summary>
    /// Gets analogue balanced gain minimum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueBalancedGainMinimum(uint input, out int gain);

    /// <summary>
    /// Gets analogue balanced gain maximum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueBalancedGainMaximum(uint input, out int gain);

    /// <summary>
    /// Gets default analogue balanced gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueBalancedGainDefault(uint input, out int gain);

    /// <summary>
    /// Gets analogue balanced gain scale.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="scale">Scale.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueBalancedGainScale(uint input, out uint scale);

    /// <summary>
    /// Sets analogue balanced gain boost.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="boost">Boost.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetAnalogueBalancedGainBoost(uint input, uint boost);

    /// <summary>
    /// Gets analogue balanced gain boost.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="boost">Boost.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueBalancedGainBoost(uint input, out uint boost);

    /// <summary>
    /// Sets analogue balanced mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetAnalogueBalancedMute(uint input, uint mute);

    /// <summary>
    /// Gets analogue balanced mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueBalancedMute(uint input, out uint mute);

    /// <summary>
    /// Sets analogue unbalanced gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetAnalogueUnbalancedGain(uint input, int gain);

    /// <summary>
    /// Gets analogue unbalanced gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueUnbalancedGain(uint input, out int gain);

    /// <summary>
    /// Gets analogue unbalanced gain minimum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueUnbalancedGainMinimum(uint input, out int gain);

    /// <summary>
    /// Gets analogue unbalanced gain maximum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueUnbalancedGainMaximum(uint input, out int gain);

    /// <summary>
    /// Gets default analogue unbalanced gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueUnbalancedGainDefault(uint input, out int gain);

    /// <summary>
    /// Gets analogue unbalanced gain scale.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="scale">Scale.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueUnbalancedGainScale(uint input, out uint scale);

    /// <summary>
    /// Sets analogue unbalanced mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetAnalogueUnbalancedMute(uint input, uint mute);

    /// <summary>
    /// Gets analogue unbalanced mute.
    /// </summary>
    /// <param name="input">Input.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetAnalogueUnbalancedMute(uint input, out uint mute);

    /// <summary>
    /// Sets ADC gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetADCGain(uint input, int gain);

    /// <summary>
    /// Gets ADC gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetADCGain(uint input, out int gain);

    /// <summary>
    /// Gets ADC gain minimum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetADCGainMinimum(uint input, out int gain);

    /// <summary>
    /// Gets ADC gain maximum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetADCGainMaximum(uint input, out int gain);

    /// <summary>
    /// Gets default ADC gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetADCGainDefault(uint input, out int gain);

    /// <summary>
    /// Gets ADC gain scale.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="scale">Scale.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetADCGainScale(uint input, out uint scale);

    /// <summary>
    /// Sets ADC mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetADCMute(uint input, uint mute);

    /// <summary>
    /// Gets ADC mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetADCMute(uint input, out uint mute);

    /// <summary>
    /// Is line out supported.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="isSupported">Whether line out is support.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioIsLineOutSupported(uint input, out bool isSupported);

    /// <summary>
    /// Sets line out source.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="source">Line out source.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetLineOutSource(uint input, AudioSource source);

    /// <summary>
    /// Gets line out source.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="source">Line out source.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetLineOutSource(uint input, out AudioSource source);

    /// <summary>
    /// Sets line out gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetLineOutGain(uint input, int gain);

    /// <summary>
    /// Gets line out gain.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetLineOutGain(uint input, out int gain);

    /// <summary>
    /// Gets line out gain minimum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetLineOutGainMinimum(uint input, out int gain);

    /// <summary>
    /// Gets line out gain maximum.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetLineOutGainMaximum(uint input, out int gain);

    /// <summary>
    /// Gets line out gain default.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="gain">Gain.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetLineOutGainDefault(uint input, out int gain);

    /// <summary>
    /// Gets line out gain scale.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="scale">Scale.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetLineOutGainScale(uint input, out uint scale);

    /// <summary>
    /// Sets line out mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSetLineOutMute(uint input, [MarshalAs(UnmanagedType.Bool)] bool mute);

    /// <summary>
    /// Gets line out mute.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="mute">Mute.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioGetLineOutMute(uint input, out uint mute);

    /// <summary>
    /// Saves configuration to registry.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioSaveConfigurationToRegistry(uint input);

    /// <summary>
    /// Deletes registry configuration.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode AudioDeleteRegistryConfiguration(uint input);
}
