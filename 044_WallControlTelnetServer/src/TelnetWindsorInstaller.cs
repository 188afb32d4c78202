namespace WallControl.Telnet.Server
{
    public class TelnetWindsorInstaller : Core.Utility.BaseWindsorInstaller<TelnetWindsorInstaller>
    {
    }
}
