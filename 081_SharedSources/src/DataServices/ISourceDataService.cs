using Server.Domain.Models.Sources.Definitions;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Shared.Sources.DataServices
{
    public interface ISourceDataService
    {
        /// <summary>
        /// Delete the source represented by the provided <see cref="ISourceDefinition"/>
        /// </summary>
        /// <param name="sourceDefinition"><see cref="ISourceDefinition"/> instance to delete</param>
        Task DeleteSourceDefinitionAsync(ISourceDefinition sourceDefinition);

        /// <summary>
        /// Retrieve all <see cref="ISourceDefinition"/> instances found in the persistent store
        /// </summary>
        Task<List<ISourceDefinition>> GetAllSourceDefinitionsAsync();

        /// <summary>
        /// Retrieve all <see cref="ISourceDefinition"/> instances relevant to the current wall /
        /// client found in the persistent store.
        /// </summary>
        Task<List<ISourceDefinition>> GetSourceDefinitionsAsync();

        /// <summary>
        /// Retrieves the specified <see cref="ISourceDefinition"/> instance from persistent store
        /// </summary>
        /// <param name="sourceDefinitionDatabaseId">
        /// Id specifying the unique database identifier of the specific <see cref="ISourceDefinition"/> instance
        /// to retrieve
        /// </param>
        Task<ISourceDefinition> GetSourceDefinitionByDatabaseIdAsync(string sourceDefinitionDatabaseId);

        /// <summary>
        /// Save the specified <see cref="ISourceDefinition"/> instance to the persistent data store.
        /// </summary>
        /// <param name="sourceDefinition">Definition to save</param>
        Task SaveSourceDefinitionAsync(ISourceDefinition sourceDefinition);
    }
}
