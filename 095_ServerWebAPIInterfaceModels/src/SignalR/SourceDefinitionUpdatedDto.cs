/*
 * Carries an updated source definition as a SignalR payload.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class SourceDefinitionUpdatedDto
    {
        public SourceDefinitionDto UpdatedSourceDefinition { get; set; }
    }
}
