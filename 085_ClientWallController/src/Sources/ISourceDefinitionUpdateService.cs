/*
 * Declares updating a wall's source definition from a SourceDefinitionDto, set up by Initialise
 * with the wall, with an ApplicationStateChanged event.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.Sources
{
    public interface ISourceDefinitionUpdateService
    {
        event EventHandler ApplicationStateChanged;
        void Initialise(IWall wall);
        Task UpdateSourceDefinitionFromDtoAsync(SourceDefinitionDto updatedSourceDefinitionDto);
    }
}
