/*
 * Covers the wall lifecycle: migration, adding from an INewWall, bulk creation per display group,
 * starting, stopping, updating, deleting and purging. StartWall, AutoStartWalls and
 * UpdateAllLegacyWallInformation are synchronous. All other members return Tasks, and MigrateWalls
 * and AddWallAsync also return a result.
 */
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Interface.Services
{
    public interface IWallManagementService
    {
        Task<bool> MigrateWalls();
        Task<IWall> AddWallAsync(INewWall wall, bool isBlueprint = false);
        Task AutoCreateDisplayGroupWalls(bool shouldStartWallAfterCreation);
        void AutoStartWalls();
        Task DeleteWallAsync(IWall wall);
        Task PurgeWallAsync(IWall wall);
        void StartWall(IWall wall);
        Task StopWallAsync(IWall wall);
        Task StopAllWallsAsync();
        void UpdateAllLegacyWallInformation();
        Task UpdateWallAsync(IWall wall);
    }
}
