namespace NativeAPIs.RgbManaged.Audio.Legacy;

using Core.Utility;
using NativeAPIs.Shared;

public class LegacyAudioSafeHandle : SdkSafeHandle
{
    private readonly RgbLegacyAudioManaged legacyAudioApi;

    public LegacyAudioSafeHandle(RgbLegacyAudioManaged legacyAudioApi)
    {
        this.legacyAudioApi = legacyAudioApi;
    }

    protected override void Dispose(bool disposing)
    {
        ValueGuard.ThrowIfNull(legacyAudioApi, nameof(legacyAudioApi));
        try
        {
            legacyAudioApi.CloseAudio(this);
        }
        catch { }
        base.Dispose(disposing);
        ReleaseHandle();
    }
}
