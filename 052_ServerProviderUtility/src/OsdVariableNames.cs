/*
 * Defines the percent-delimited placeholder tokens that on-screen display strings can contain, and
 * gathers all eight of them in OsdVariables.
 */
namespace Server.Provider.Utility;

public static class OsdVariableNames
{
    /// <summary>
    /// This builds a new array on every read, so a caller that edits the result does not affect
    /// other callers.
    /// </summary>
    public static string[] OsdVariables =>
    [
        Name,
        Source,
        HorizontalResolution,
        VerticalResolution,
        Date,
        Time,
        RefreshRate,
        CaptureRate
    ];

    public static string Name => "%NAME%";

    public static string Source => "%SOURCE%";

    public static string HorizontalResolution => "%HRES%";

    public static string VerticalResolution => "%VRES%";

    public static string Date => "%SYSDATE%";

    public static string Time => "%SYSTIME%";

    public static string RefreshRate => "%REFRESHRATE%"; 

    public static string CaptureRate => "%CAPTURERATE%";
}
