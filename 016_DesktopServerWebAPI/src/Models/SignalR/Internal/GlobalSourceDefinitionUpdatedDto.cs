/*
 * Internal SignalR payload naming an updated source definition by its string database id.
 */
namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalSourceDefinitionUpdatedDto
    {
        public string SourceDefinitionDatabaseId { get; set; }
    }
}
