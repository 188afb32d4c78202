namespace NativeAPIs.RgbManaged.Audio.Legacy.Interfaces;

using System;

/// <summary>
/// Legacy wrapper interface.
/// </summary>
public interface ILegacyAudioWrapper
{
    /// <summary>
    /// Load the audio wrapper.
    /// </summary>
    /// <returns>Error code.</returns>
    RgbErrorCode Load();

    /// <summary>
    /// Free the audio wrapper resources.
    /// </summary>
    /// <returns>Error code.</returns>
    RgbErrorCode Free();

    /// <summary>
    /// Open the audio wrapper.
    /// </summary>
    /// <param name="input">Input id.</param>
    /// <param name="audioHandle">Audio handle.</param>
    /// <param name="isFocusMuteActive">Whether a focus has been muted or not.</param>
    /// <param name="sourceName">The input source name.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode OpenAudio(uint input, out IntPtr audioHandle, bool isFocusMuteActive, string sourceName);

    /// <summary>
    /// Update the name.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <param name="sourceName">The input source name.</param>
    void UpdateName(IntPtr audioHandle, string sourceName);

    /// <summary>
    /// Close the audio wrapper.
    /// </summary>
    /// <param name="audioHandle">Audio handle.</param>
    /// <returns>Error code.</returns>
    RgbErrorCode CloseAudio(IntPtr audioHandle);
}
