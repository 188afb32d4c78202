namespace WallControl.Telnet.Server.Commands
{
    public interface ITelnetCommand
    {
        string Description();
        string Run(string args);
    }
}
