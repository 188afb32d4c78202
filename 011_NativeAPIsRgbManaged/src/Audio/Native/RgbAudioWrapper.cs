/*
 * Implements IRgbAudioWrapper by forwarding every call to the same-named RGBAudio method inherited
 * from RgbAudioMarshalling. Each method makes exactly one call and passes its arguments on in the
 * same order, with no conversion, checking or clamping. It returns the RgbErrorCode it gets back
 * unchanged, so each out value is whatever the inherited call assigned. The class has no fields,
 * so it keeps no handle, delegate or setting between calls. Any required call order, such as
 * opening an input before setting its state, is enforced only by the inherited methods.
 */
namespace NativeAPIs.RgbManaged.Audio.Native;

using NativeAPIs.RgbManaged.Audio.Native.Interfaces;

using System;

/// <inheritdoc />
public class RgbAudioWrapper : RgbAudioMarshalling, IRgbAudioWrapper
{
    /// <inheritdoc />
    public RgbErrorCode AudioIsAudioSupported(uint input, out bool isSupported)
    {
        // Only the returned code says whether the query itself worked, so check it before trusting
        // isSupported; the out value is assigned even when the code reports an error.
        return RGBAudioIsAudioSupported(input, out isSupported);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioIsHDMISupported(uint input, out bool isSupported)
    {
        return RGBAudioIsHDMISupported(input, out isSupported);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioIsSDISupported(uint input, out bool isSupported)
    {
        return RGBAudioIsSDISupported(input, out isSupported);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioIsAnalogueSupported(uint input, out bool isSupported)
    {
        return RGBAudioIsAnalogueSupported(input, out isSupported);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetCapabilities(uint input, uint index, out AudioCapabilities capabilities)
    {
        // index is not compared with the count from AudioGetCapabilitiesCount here, so an
        // out-of-range index reaches the inherited call and any rejection shows up only in the
        // returned code.
        return RGBAudioGetCapabilities(input, index, out capabilities);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetCapabilitiesCount(uint input, out uint count)
    {
        return RGBAudioGetCapabilitiesCount(input, out count);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetCapabilities(uint input, uint index)
    {
        // Selects a capability entry by the same index used with AudioGetCapabilities; no
        // AudioCapabilities struct is built or validated on this side.
        return RGBAudioSetCapabilities(input, index);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioOpenInput(AudioDelegates.RgbAudioCaptureCallBack notifyFn, uint notifyArg, uint input, out IntPtr audioHandle)
    {
        // This class stores no reference to notifyFn or notifyArg. If callbacks can arrive after
        // this returns, the caller must keep the delegate reachable until AudioCloseInput. The
        // audioHandle produced here is the value later passed to AudioSetState, AudioGetState and
        // AudioCloseInput.
        return RGBAudioOpenInput(notifyFn, notifyArg, input, out audioHandle);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioCloseInput(IntPtr audioHandle)
    {
        // Takes the IntPtr produced by AudioOpenInput; nothing here clears or tracks it, so a
        // handle that has already been closed can still be passed to later calls.
        return RGBAudioCloseInput(audioHandle);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioChainOutputBuffer(uint audioHandle, uint numberOfBytes, uint bufferPitch, IntPtr buffer)
    {
        // buffer, numberOfBytes and bufferPitch pass through without any check that the sizes
        // match the memory at buffer.
        return RGBAudioChainOutputBuffer(audioHandle, numberOfBytes, bufferPitch, buffer);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioLoadOutputBuffer(uint audioHandle, uint numberOfBytes, uint bufferPitch, out uint bytesWritten, IntPtr buffer)
    {
        // bytesWritten comes straight from the inherited call; nothing here compares it with
        // numberOfBytes.
        return RGBAudioLoadOutputBuffer(audioHandle, numberOfBytes, bufferPitch, out bytesWritten, buffer);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioReleaseOutputBuffers(uint audioHandle)
    {
        return RGBAudioReleaseOutputBuffers(audioHandle);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetState(IntPtr audioHandle, AudioState state)
    {
        // state is expected to be AudioState.Stop (0) or AudioState.Aquire (1), but a cast value
        // outside these is not filtered out here.
        return RGBAudioSetState(audioHandle, state);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetState(IntPtr audioHandle, out AudioState state)
    {
        return RGBAudioGetState(audioHandle, out state);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetDigitalChannelPair(uint input, uint channel)
    {
        return RGBAudioSetDigitalChannelPair(input, channel);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetDigitalChannelPair(uint input, out uint channel)
    {
        return RGBAudioGetDigitalChannelPair(input, out channel);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetDigitalMute(uint input, uint mute)
    {
        return RGBAudioSetDigitalMute(input, mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetDigitalMute(uint input, out bool mute)
    {
        // Digital mute reads back as a bool, while AudioSetDigitalMute takes a uint, and the
        // analogue, ADC and line-out mute getters return uint.
        return RGBAudioGetDigitalMute(input, out mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetAnalogueBalancedGain(uint input, int gain)
    {
        // No clamping happens here. The matching Minimum, Maximum, Default and Scale getters
        // report the limits, but a gain outside them is passed on as given; for example, a
        // requested 100 against a reported maximum of 20 reaches the inherited call as 100.
        return RGBAudioSetAnalogueBalancedGain(input, gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueBalancedGain(uint input, out int gain)
    {
        return RGBAudioGetAnalogueBalancedGain(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueBalancedGainMinimum(uint input, out int gain)
    {
        return RGBAudioGetAnalogueBalancedGainMinimum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueBalancedGainMaximum(uint input, out int gain)
    {
        return RGBAudioGetAnalogueBalancedGainMaximum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueBalancedGainDefault(uint input, out int gain)
    {
        return RGBAudioGetAnalogueBalancedGainDefault(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueBalancedGainScale(uint input, out uint scale)
    {
        return RGBAudioGetAnalogueBalancedGainScale(input, out scale);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetAnalogueBalancedGainBoost(uint input, uint boost)
    {
        return RGBAudioSetAnalogueBalancedGainBoost(input, boost);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueBalancedGainBoost(uint input, out uint boost)
    {
        return RGBAudioGetAnalogueBalancedGainBoost(input, out boost);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetAnalogueBalancedMute(uint input, uint mute)
    {
        return RGBAudioSetAnalogueBalancedMute(input, mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueBalancedMute(uint input, out uint mute)
    {
        return RGBAudioGetAnalogueBalancedMute(input, out mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetAnalogueUnbalancedGain(uint input, int gain)
    {
        // Same pass-through rule as the balanced gain: limits from the Unbalanced getters are not
        // applied here.
        return RGBAudioSetAnalogueUnbalancedGain(input, gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueUnbalancedGain(uint input, out int gain)
    {
        return RGBAudioGetAnalogueUnbalancedGain(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueUnbalancedGainMinimum(uint input, out int gain)
    {
        return RGBAudioGetAnalogueUnbalancedGainMinimum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueUnbalancedGainMaximum(uint input, out int gain)
    {
        return RGBAudioGetAnalogueUnbalancedGainMaximum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueUnbalancedGainDefault(uint input, out int gain)
    {
        return RGBAudioGetAnalogueUnbalancedGainDefault(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueUnbalancedGainScale(uint input, out uint scale)
    {
        return RGBAudioGetAnalogueUnbalancedGainScale(input, out scale);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetAnalogueUnbalancedMute(uint input, uint mute)
    {
        return RGBAudioSetAnalogueUnbalancedMute(input, mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetAnalogueUnbalancedMute(uint input, out uint mute)
    {
        return RGBAudioGetAnalogueUnbalancedMute(input, out mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetADCGain(uint input, int gain)
    {
        // ADC gain is likewise forwarded unclamped; read AudioGetADCGainMinimum and
        // AudioGetADCGainMaximum first to stay in range.
        return RGBAudioSetADCGain(input, gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetADCGain(uint input, out int gain)
    {
        return RGBAudioGetADCGain(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetADCGainMinimum(uint input, out int gain)
    {
        return RGBAudioGetADCGainMinimum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetADCGainMaximum(uint input, out int gain)
    {
        return RGBAudioGetADCGainMaximum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetADCGainDefault(uint input, out int gain)
    {
        return RGBAudioGetADCGainDefault(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetADCGainScale(uint input, out uint scale)
    {
        return RGBAudioGetADCGainScale(input, out scale);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetADCMute(uint input, uint mute)
    {
        return RGBAudioSetADCMute(input, mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetADCMute(uint input, out uint mute)
    {
        return RGBAudioGetADCMute(input, out mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioIsLineOutSupported(uint input, out bool isSupported)
    {
        return RGBAudioIsLineOutSupported(input, out isSupported);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetLineOutSource(uint input, AudioSource source)
    {
        // source is not checked with Enum.IsDefined. A cast value such as (AudioSource)0, outside
        // Sdi 1, Hdmi 2 and Analogue 3, reaches the inherited call unchanged.
        return RGBAudioSetLineOutSource(input, source);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetLineOutSource(uint input, out AudioSource source)
    {
        return RGBAudioGetLineOutSource(input, out source);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetLineOutGain(uint input, int gain)
    {
        return RGBAudioSetLineOutGain(input, gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetLineOutGain(uint input, out int gain)
    {
        return RGBAudioGetLineOutGain(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetLineOutGainMinimum(uint input, out int gain)
    {
        return RGBAudioGetLineOutGainMinimum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetLineOutGainMaximum(uint input, out int gain)
    {
        return RGBAudioGetLineOutGainMaximum(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetLineOutGainDefault(uint input, out int gain)
    {
        return RGBAudioGetLineOutGainDefault(input, out gain);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetLineOutGainScale(uint input, out uint scale)
    {
        return RGBAudioGetLineOutGainScale(input, out scale);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSetLineOutMute(uint input, bool mute)
    {
        // Line-out mute is set with a bool but read back by AudioGetLineOutMute as a uint.
        return RGBAudioSetLineOutMute(input, mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioGetLineOutMute(uint input, out uint mute)
    {
        return RGBAudioGetLineOutMute(input, out mute);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioSaveConfigurationToRegistry(uint input)
    {
        // No setter in this class calls this method, so changed settings are saved only when the
        // caller asks for it.
        return RGBAudioSaveConfigurationToRegistry(input);
    }

    /// <inheritdoc />
    public RgbErrorCode AudioDeleteRegistryConfiguration(uint input)
    {
        // Like the save call, this acts per input id and returns the inherited code unchanged.
        return RGBAudioDeleteRegistryConfiguration(input);
    }
}
