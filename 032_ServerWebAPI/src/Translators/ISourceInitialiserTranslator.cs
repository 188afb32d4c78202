/*
 * Turns API requests into domain objects: a source initialiser, a crop source initialiser, or a
 * crop update bound to an existing source definition's Guid.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.SourceInitialisers;
using Server.WebAPI.Interface.Models.Requests;
using System;

namespace Server.WebAPI.Translators
{
    public interface ISourceInitialiserTranslator
    {
        ISourceInitialiser FromDto(AddNewSourceDefinitionRequest request);

        ICropSourceInitialiser FromDto(AddNewCropSourceDefinitionRequest request);

        IUpdateCropSourceDefinition FromDto(UpdateCropSourceDefinitionRequest request, Guid sourceDefinitionId);
    }
}
