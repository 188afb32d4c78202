using System.Threading.Tasks;

namespace DesktopServer.Security.Interface.Infrastructure
{
    public interface ISecurityProcessHandler
    {
        Task ProcessStartSecurityServerAsync();
    }
}
