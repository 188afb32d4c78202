namespace Shared.Data.Enums
{
    /// <summary>
    /// The rate at which a Banner Dialog banner definition scrolls.
    /// </summary>
    public enum BannerScrollSpeed
    {
        Off,
        Slow,
        Medium,
        Fast
    }
}
