using System.Threading.Tasks;
using Server.Domain.Models.GlobalConfig;

namespace Server.Core.Interface.Services
{
    /// <summary>
    /// Holds and provides access to the active global configuration
    /// </summary>
    public interface IGlobalConfigService
    {
        /// <summary>
        /// The media configuration that is being used by the system
        /// </summary>
        GlobalMediaConfig GlobalMediaConfig { get; }

        /// <summary>
        /// The wall configuration being used by the system
        /// </summary>
        GlobalWallConfig GlobalWallConfig { get; }

        /// <summary>
        /// Initialise the config service
        /// </summary>
        /// <returns>An awaitable task</returns>
        Task InitialiseAsync();
    }
}
