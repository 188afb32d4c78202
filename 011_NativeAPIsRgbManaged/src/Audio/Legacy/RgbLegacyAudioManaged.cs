namespace NativeAPIs.RgbManaged.Audio.Legacy;

using Core.Utility;
using NativeAPIs.RgbManaged.Audio.Legacy.Interfaces;
using NativeAPIs.Shared;

using System;

/// <summary>
/// Plays the audio of an RGB input through the legacy audio wrapper.
/// </summary>
public class RgbLegacyAudioManaged : IDisposable
{
    private readonly ILegacyAudioWrapper legacyAudioWrapper;

    public RgbLegacyAudioManaged(ILegacyAudioWrapper legacyAudioWrapper)
    {
        this.legacyAudioWrapper = ValueGuard.ThrowIfNull(legacyAudioWrapper, nameof(legacyAudioWrapper));
    }

    public SdkSafeHandle LibraryHandle { get; set; }

    public string ComponentName => GetType().FullName;

    public void Load()
    {
        this.legacyAudioWrapper.Load().ThrowIfError(ComponentName);
    }

    /// <summary>
    /// Opens the audio of an input.
    /// </summary>
    /// <param name="input">The input number.</param>
    /// <param name="sourceName">The name the audio session is shown under.</param>
    /// <returns>The handle of the opened audio.</returns>
    public LegacyAudioSafeHandle OpenAudio(int input, string sourceName)
    {
        this.legacyAudioWrapper.OpenAudio((uint)input, out var audioHandle, false, sourceName).ThrowIfError(ComponentName);

        var handle = new LegacyAudioSafeHandle(this);
        handle.SetSafeHandle(audioHandle);

        return handle;
    }

    public void UpdateName(LegacyAudioSafeHandle handle, string sourceName)
    {
        ValueGuard.ThrowIfNull(handle, nameof(handle));
        this.legacyAudioWrapper.UpdateName(handle.DangerousGetHandle(), sourceName);
    }

    public void CloseAudio(LegacyAudioSafeHandle handle)
    {
        ValueGuard.ThrowIfNull(handle, nameof(handle));
        this.legacyAudioWrapper.CloseAudio(handle.DangerousGetHandle()).ThrowIfError(ComponentName);
    }

    public void Dispose()
    {
        this.legacyAudioWrapper.Free().ThrowIfError(ComponentName);
    }
}
