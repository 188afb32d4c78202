/*
 * Declares creation of a SourceDefinition from a DTO, given the definition repository and the
 * wall.
 */
using Client.Core.Repositories;
using Client.Domain.Sources;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.Sources.Interfaces
{
    public interface ISourceDefinitionFactory
    {
        SourceDefinition CreateFromDto(ISourceDefinitionRepository sourceDefinitionRepository,
            SourceDefinitionDto sourceDefinitionDto, IWall wall);
    }
}
