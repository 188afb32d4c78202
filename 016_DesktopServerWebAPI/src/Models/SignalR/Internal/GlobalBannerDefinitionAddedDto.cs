/*
 * Internal SignalR payload naming an added banner definition by its string database id.
 */
namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalBannerDefinitionAddedDto
    {
        public string BannerDefinitionDatabaseId { get; set; }
    }
}
