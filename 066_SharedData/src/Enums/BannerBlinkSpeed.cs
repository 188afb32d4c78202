namespace Shared.Data.Enums
{
    /// <summary>
    /// The rate at which a Banner Dialog banner definition Blinks.
    /// </summary>
    public enum BannerBlinkSpeed
    {
        Off,
        Slow,
        Medium,
        Fast
    }
}
