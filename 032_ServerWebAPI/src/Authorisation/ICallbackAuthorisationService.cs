/*
 * Contract for callback authorisation: three methods map a layout, source definition or template
 * to a list of connection strings, and one narrows a source definition list for one connection id.
 */
using System.Collections.Generic;
using Server.Domain.Models.Layouts;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Templates;

namespace Server.WebAPI.Authorisation
{
    public interface ICallbackAuthorisationService
    {
        List<string> GetAuthorisedConnectionsForLayoutCallback(Layout layout);
        List<string> GetAuthorisedConnectionsForSourceDefinitionCallback(ISourceDefinition sourceDefinition);
        List<string> GetAuthorisedConnectionsForTemplateCallback(Template template);
        List<ISourceDefinition> GetFilteredSourceDefinitionsForCallback(string connectionId, List<ISourceDefinition> sourceDefinitions);
    }
}
