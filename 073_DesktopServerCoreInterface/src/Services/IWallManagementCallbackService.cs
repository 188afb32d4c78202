/*
 * Takes a single IWall in each of three synchronous add, update and remove calls.
 */
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Interface.Services
{
    public interface IWallManagementCallbackService
    {
        void AddWall(IWall wall);
        void UpdateWall(IWall wall);
        void RemoveWall(IWall wall);
    }
}
