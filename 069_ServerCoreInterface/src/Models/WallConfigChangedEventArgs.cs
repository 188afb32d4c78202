using System;
using Server.Domain.Models;

namespace Server.Core.Interface.Models
{
    /// <summary>
    /// Class that is used for wall config changed event args
    /// </summary>
    public class WallConfigChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wallConfig">The new wall config</param>
        /// <param name="forceTopologyChange">Force the topology to be regenerated</param> 
        /// <param name="initialising">Whether this is force as a result of initialising</param>
        public WallConfigChangedEventArgs(IWallConfig wallConfig, bool forceTopologyChange, bool initialising)
        {
            ForceTopologyChange = forceTopologyChange;
            Initialising = initialising;
            WallConfig = wallConfig;
        }

        /// <summary>
        /// The new wall config
        /// </summary>
        public IWallConfig WallConfig { get; }

        /// <summary>
        /// Whether to force a topology change or use topology change logic
        /// </summary>
        public bool ForceTopologyChange { get; }

        /// <summary>
        /// Whether this change is force as a result of initialising
        /// </summary>
        public bool Initialising { get; }
    }
}
