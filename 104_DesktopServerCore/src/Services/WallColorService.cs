using System.Linq;
using DesktopServer.Core.Interface.Services;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Gives each new wall the next colour in turn
    /// </summary>
    public class WallColorService : IWallColorService
    {
        private readonly IWallRepository wallRepository;

        public WallColorService(IWallRepository wallRepository)
        {
            this.wallRepository = wallRepository;
        }

        public int GetNextWallColorIndex()
        {
            return wallRepository.Walls.Count(w => !w.WallConfig.Deleted);
        }
    }
}
