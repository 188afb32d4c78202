using System;
using System.Threading.Tasks;
using Server.Core.Interface.Models;
using Server.Domain.Models;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Layouts;

namespace Server.Core.Interface.Services
{
    /// <summary>
    /// Interface for providing the current wall configuration
    /// </summary>
    public interface IWallConfigService
    {
        /// <summary>
        /// The wall configuration
        /// </summary>
        IWallConfig WallConfig { get; }

        /// <summary>
        /// Event triggered when the wall configuration changes
        /// </summary>
        event EventHandler<WallConfigChangedEventArgs> WallConfigChanged;

        /// <summary>
        /// Intialise the Wall Config Service.
        ///
        /// This is required in order to set the correct wall management interface.
        /// </summary>
        /// <param name="wallId">The wall id to use.</param>
        /// <exception cref="WallNotFoundException">If the wall id provided does not exist.</exception>
        /// <returns>An awaitable task.</returns>
        Task InitialiseAsync(Guid wallId);

        /// <summary>
        /// Update the wall frame model
        /// </summary>
        /// <param name="wallFrame">wall frame model</param>
        Task UpdateWallFrameModelAsync(WallFrameModel wallFrame);

        /// <summary>
        /// Model to update the default layout of a wall.
        /// </summary>
        /// <param name="defaultLayoutSettings">The model containing the settings to update the wall with.</param>
        /// <returns>An awaitable task.</returns>
        Task UpdateWallDefaultLayoutAsync(LayoutDefaultModel defaultLayoutSettings);
    }
}
