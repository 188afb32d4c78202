namespace DisplayInfo.Protocols
{
    /// <summary>
    /// How to connect to a display.
    /// </summary>
    public class DisplayConnectionInfo
    {
    }
}
