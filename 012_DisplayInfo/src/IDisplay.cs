namespace DisplayInfo
{
    /// <summary>
    /// A display reached through an <see cref="Protocols.IDisplayProtocol"/>.
    /// Its features are exposed by the IDisplayHas... interfaces that extend it.
    /// </summary>
    public interface IDisplay
    {
    }
}
