namespace DisplayInfo.Protocols
{
    /// <summary>
    /// Describes how an <see cref="IDisplayProtocol"/> connects over a <see cref="ConnectionInfoType"/>.
    /// </summary>
    public class DisplayConnectivityInfo
    {
    }
}
