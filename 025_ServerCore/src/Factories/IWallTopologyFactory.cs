using Server.Domain.Models;

namespace Server.Core.Factories
{
    public interface IWallTopologyFactory
    {
        IWallTopology CreateWallTopologyFromWallConfig(IWallConfig wallConfig);
    }
}
