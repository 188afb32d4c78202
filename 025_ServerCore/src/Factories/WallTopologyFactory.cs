using Core.Utility;
using Server.Domain.Models;

namespace Server.Core.Factories
{
    internal sealed class WallTopologyFactory : IWallTopologyFactory
    {
        public IWallTopology CreateWallTopologyFromWallConfig(IWallConfig wallConfig)
        {
            ValueGuard.ThrowIfNull(wallConfig, nameof(wallConfig));

            return new WallTopology(wallConfig);
        }
    }
}
