/*
 * One-way conversion of any ISourceDefinition implementation into the SourceDefinitionDto API
 * model.
 */
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.Interface.Models;

namespace Server.WebAPI.Translators
{
    public interface ISourceDefinitionTranslator
    {
        SourceDefinitionDto TranslateSourceDefinitionToSourceDefinitionDto(ISourceDefinition sourceDefinition);
    }
}
