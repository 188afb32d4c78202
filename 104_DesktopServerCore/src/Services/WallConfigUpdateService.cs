using System;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Keeps the changes that a wall server makes to its own config: the layout it last opened
    /// </summary>
    public class WallConfigUpdateService : IWallConfigUpdateService
    {
        private readonly IWallRepository wallRepository;

        public WallConfigUpdateService(IWallRepository wallRepository)
        {
            this.wallRepository = wallRepository;
        }

        public async Task SetLastLayoutForWallAsync(Guid wallId, Guid layoutId)
        {
            var wall = wallRepository.GetWallByWallId(wallId) ?? throw new InvalidOperationException($"Wall {wallId} not found");

            wall.WallConfig.LayoutSettings.LastLayoutId = layoutId;
            await wallRepository.UpdateWallAsync(wall);
        }
    }
}
