namespace NativeAPIs.RgbManaged.Audio.Legacy;

using NativeAPIs.RgbManaged.Audio.Legacy.Interfaces;

using System;
using System.Runtime.InteropServices;

/// <inheritdoc />
public class LegacyAudioWrapper : ILegacyAudioWrapper
{
    /// <summary>
    /// Name or path of the unmanaged helper library that plays the legacy RGB audio.
    /// </summary>
    private const string DllLocation = "WCHelper.dll";

    /// <inheritdoc />
    public RgbErrorCode Load()
    {
        return RGBLegacyAudioLoad();
    }

    /// <inheritdoc />
    public RgbErrorCode Free()
    {
        return RGBLegacyAudioFree();
    }

    /// <inheritdoc />
    public RgbErrorCode OpenAudio(uint input, out IntPtr audioHandle, bool isFocusMuteActive, string sourceName)
    {
        return RGBLegacyAudioOpen(input, out audioHandle, isFocusMuteActive, sourceName);
    }

    /// <inheritdoc />
    public void UpdateName(IntPtr audioHandle, string sourceName)
    {
        RGBLegacyAudioUpdateName(audioHandle, sourceName);
    }

    /// <inheritdoc />
    public RgbErrorCode CloseAudio(IntPtr audioHandle)
    {
        return RGBLegacyAudioClose(audioHandle);
    }

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    private static extern RgbErrorCode RGBLegacyAudioLoad();

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    private static extern RgbErrorCode RGBLegacyAudioFree();

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
    private static extern RgbErrorCode RGBLegacyAudioOpen(uint input, out IntPtr audioHandle, bool isFocusMuteActive, string sourceName);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Unicode)]
    private static extern void RGBLegacyAudioUpdateName(IntPtr audioHandle, string sourceName);

    [DllImport(DllLocation, SetLastError = false, CharSet = CharSet.Auto)]
    private static extern RgbErrorCode RGBLegacyAudioClose(IntPtr audioHandle);
}
