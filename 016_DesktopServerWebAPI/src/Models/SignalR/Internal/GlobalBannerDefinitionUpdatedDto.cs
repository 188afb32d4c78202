/*
 * Internal SignalR payload naming an updated banner definition by its string database id.
 */
namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalBannerDefinitionUpdatedDto
    {
        public string BannerDefinitionDatabaseId { get; set; }
    }
}
