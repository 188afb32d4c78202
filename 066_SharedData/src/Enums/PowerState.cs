/*
 * Display power states; Mixed is 0, so it is the default value.
 */
namespace Shared.Data.Enums
{
    public enum PowerState
    {
        Mixed = 0,
        Off = 1,
        On = 2,
        Standby = 3,
        Unknown = 4
    }
}
