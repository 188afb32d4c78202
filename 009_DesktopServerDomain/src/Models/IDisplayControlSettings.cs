namespace DesktopServer.Domain.Models
{
    public interface IDisplayControlSettings
    {
        bool PowerOnAtStartup { get; }
        bool PowerOffAtShutdown { get; }
    }
}
