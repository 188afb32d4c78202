using System;
using Server.Domain.Models;

namespace Server.Core.Interface.Models
{
    /// <summary>
    /// Class that is used events arguments when the wall topology has changed
    /// </summary>
    public class WallTopologyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wallTopology">The wall topology</param>
        public WallTopologyChangedEventArgs(IWallTopology wallTopology)
        {
            WallTopology = wallTopology;
        }

        /// <summary>
        /// The new wall topology
        /// </summary>
        public IWallTopology WallTopology { get; }
    }
}
