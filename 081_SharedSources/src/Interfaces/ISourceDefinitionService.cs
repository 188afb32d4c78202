/*
 * Declares asynchronous add, delete and update operations on source definitions. RGB streaming
 * definitions have their own separate update entry point.
 */
using Server.Domain.Models.Sources.Definitions;
using System.Threading.Tasks;

namespace Shared.Sources.Interfaces
{
    public interface ISourceDefinitionService
    {
        Task AddSourceDefinitionAsync(ISourceDefinition sourceDefinition);
        Task DeleteSourceDefinitionAsync(ISourceDefinition sourceDefinition);
        Task UpdateSourceDefinitionAsync(ISourceDefinition sourceDefinition);
        Task UpdateRgbStreamingSourceDefinitionAsync(ISourceDefinition sourceDefinition);
    }
}
