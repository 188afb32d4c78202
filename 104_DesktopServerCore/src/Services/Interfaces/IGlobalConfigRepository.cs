using System.Threading.Tasks;
using Shared.Data.Models.GlobalConfig;

namespace DesktopServer.Core.Services.Interfaces
{
    public interface IGlobalConfigRepository
    {
        GlobalWallConfig GlobalWallConfig { get; }

        Task InitialiseAsync();

        Task SaveGlobalConfigsAsync();
    }
}
