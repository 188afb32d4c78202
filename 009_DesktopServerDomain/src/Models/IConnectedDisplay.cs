namespace DesktopServer.Domain.Models
{
    public interface IConnectedDisplay
    {
    }
}
