using System.Threading.Tasks;

namespace DesktopServer.Core.Services.Interfaces
{
    public interface ISecurityServerService
    {
        bool SecurityEnabled { get; }

        Task InitialiseAsync();
    }
}
