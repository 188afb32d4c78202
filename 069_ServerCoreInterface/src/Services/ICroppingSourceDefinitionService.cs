using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Sources.SourceInitialisers;

namespace Server.Core.Interface.Services
{
    /// <summary>
    /// Interface for the cropping source definition service
    /// </summary>
    public interface ICroppingSourceDefinitionService
    {
        /// <summary>
        /// Creates a cropping source on the wall
        /// </summary>
        /// <param name="sourceInitialiser">Multiple source initialisers required to create the crop definition's</param>
        /// <returns>An awaitable task</returns>
        Task CreateCropDefinitionAsync(List<ICropSourceInitialiser> sourceInitialiser);

        /// <summary>
        /// Updates the cropping source on the wall
        /// </summary>
        /// <param name="updateDto">The update details</param>
        /// <returns>An awaitable task</returns>
        Task UpdateCropDefinitionAsync(IUpdateCropSourceDefinition updateDto);

        /// <summary>
        /// Get the cropping snapshot ID for a given <see cref="CropSourceDefinition"/> ID
        /// </summary>
        /// <param name="sourceDefinitionId">The ID of the <see cref="CropSourceDefinition"/></param>
        /// <returns>returns the cropping snapshot ID for a given <see cref="CropSourceDefinition"/> ID</returns>
        Guid GetCroppingSnapshot(Guid sourceDefinitionId);
    }
}
