/*
 * Lists border flash speeds, from Off (value 0) up to Fast.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum BorderFlashSpeed
    {
        Off,
        Slow,
        Medium,
        Fast
    }
}
