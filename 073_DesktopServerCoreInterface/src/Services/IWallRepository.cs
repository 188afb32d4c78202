/*
 * Keeps walls in a read-only observable collection. Initialise, add, update, remove and purge are
 * async, as is fetching deleted walls. Lookups by wall ID, for the blueprint wall, and by screens
 * are synchronous, and the screen lookup returns wall IDs rather than walls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Interface.Services
{
    public interface IWallRepository
    {
        ReadOnlyObservableCollection<IWall> Walls { get; }
        Task InitialiseAsync();
        Task AddWallAsync(IWall wall);
        Task UpdateWallAsync(IWall wall);
        IWall GetBlueprintWall();
        IWall GetWallByWallId(Guid wallId);
        Task<List<IWall>> GetDeletedWallsAsync();
        Task RemoveWallAsync(IWall wall);
        Task PurgeWallAsync(IWall wall);
        IList<Guid> FindWallsContainingScreens(ICollection<Screen> supportedScreens);
    }
}
