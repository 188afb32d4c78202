using System;
using Server.Core.Interface.Models;
using Server.Domain.Models;

namespace Server.Core.Interface.Services
{
    /// <summary>
    /// Interface for providing the current wall topology
    /// </summary>
    public interface IWallTopologyService
    {
        /// <summary>
        /// The wall topology
        /// </summary>
        IWallTopology WallTopology { get; }

        /// <summary>
        /// Event triggered when the wall topology changes
        /// </summary>
        event EventHandler<WallTopologyChangedEventArgs> WallTopologyChanged;
    }
}
