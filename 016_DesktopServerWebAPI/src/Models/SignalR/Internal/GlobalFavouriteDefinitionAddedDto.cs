/*
 * Internal SignalR payload naming an added favourite definition by its string id.
 */
namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalFavouriteDefinitionAddedDto
    {
        public string FavouriteDefinitionId { get; set; }
    }
}
