/*
 * Two stacking targets. FrontMost is 0, so an unset value means front.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum WindowZOrderPosition
    {
        FrontMost,
        BackMost
    }
}
