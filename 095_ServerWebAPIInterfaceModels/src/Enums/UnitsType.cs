/*
 * Units a value can be expressed in. None is 0 and the default.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum UnitsType
    {
        None,
        Seconds,
        Pixels,
        Percentage,
        Number,
        FramesPerSecond
    }
}
