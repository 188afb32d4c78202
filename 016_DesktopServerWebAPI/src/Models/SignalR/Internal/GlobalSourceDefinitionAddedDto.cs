/*
 * Internal SignalR payload naming an added source definition by its string database id.
 */
namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalSourceDefinitionAddedDto
    {
        public string SourceDefinitionDatabaseId { get; set; }
    }
}
