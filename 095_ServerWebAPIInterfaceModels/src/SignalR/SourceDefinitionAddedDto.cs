/*
 * Wraps the full SourceDefinitionDto of a newly added source definition.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class SourceDefinitionAddedDto
    {
        public SourceDefinitionDto AddedSourceDefinition { get; set; }
    }
}
