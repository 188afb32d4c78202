namespace NativeAPIs.DesktopCaptureManaged.Native
{
    /// <summary>
    /// Equivalent to enum DeskCaptFlags in CaptTypes.h
    /// </summary>
    public enum DeskCaptFlags
    {
        CaptureFlagOverlay = 1
    }
}
