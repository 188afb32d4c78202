/*
 * Window border styles. None is 0 and therefore the default.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum WindowStyle
    {
        None,

        SingleBorderWindow,

        ThreeDBorderWindow,

        ToolWindow
    }
}
