using System.Threading.Tasks;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Services.Interfaces
{
    public interface IWallSecurityUpdateService
    {
        Task UpdateSecurityOnWallNameChange(IWall wall, string originalName, string originalPort);
    }
}
