/*
 * Lists the flash speeds for a coloured border; ColouredBorderModel starts at Off.
 */
namespace Server.Domain.Enums
{
    public enum BorderFlashSpeed
    {
        Off,
        Slow,
        Medium,
        Fast
    }
}
