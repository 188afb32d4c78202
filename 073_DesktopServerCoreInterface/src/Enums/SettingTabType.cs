/*
 * Lists settings tabs; values travel with settings saves and save events.
 */
namespace DesktopServer.Core.Interface.Enums
{
    public enum SettingTabType
    {
        Setting = 0,
        Default = 1,
        ConfigureApplicationView = 2,
        Common = 3
    }
}
