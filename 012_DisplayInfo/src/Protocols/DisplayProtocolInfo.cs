namespace DisplayInfo.Protocols
{
    /// <summary>
    /// Describes an <see cref="IDisplayProtocol"/>.
    /// </summary>
    public class DisplayProtocolInfo
    {
    }
}
