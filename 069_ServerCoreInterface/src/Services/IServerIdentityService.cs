using Server.Domain.Models;

namespace Server.Core.Interface.Services
{
    /// <summary>
    /// Interface for providing the wall identity information
    /// </summary>
    public interface IServerIdentityService
    {
        /// <summary>
        /// The identity of this wall
        /// </summary>
        IServerIdentity ServerIdentity { get; }

        void Initialise(IWallConfig wallConfig);
    }
}
