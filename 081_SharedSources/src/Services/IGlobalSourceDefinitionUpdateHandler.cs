using System;
using System.Threading.Tasks;

namespace Shared.Sources.Services
{
    public interface IGlobalSourceDefinitionUpdateHandler
    {
        /// <summary>
        /// Processes updates to global source definitions due to the specified source
        /// being added elswhere
        /// </summary>
        /// <param name="sourceDefinitionDatabaseId">
        /// Id of the source definition that has been added
        /// </param>
        Task ProcessAddedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId, bool excludeCurrentClientFromCallbacks = false);

        /// <summary>
        /// Processes updates to global source definitions due to the specified source 
        /// being deleted elswhere
        /// </summary>
        /// <param name="sourceDefinitionId">
        /// Id of the source definition that has been deleted
        /// </param>
        Task ProcessDeletedGlobalSourceDefinitionAsync(Guid sourceDefinitionId, bool excludeCurrentClientFromCallbacks = false);

        /// <summary>
        /// Processes updates to global source definitions due to the specified source 
        /// being updated elswhere
        /// </summary>
        /// <param name="sourceDefinitionDatabaseId">
        /// Id of the source definition that has been updated
        /// </param>
        Task ProcessUpdatedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId, bool excludeCurrentClientFromCallbacks = false);
    }
}
