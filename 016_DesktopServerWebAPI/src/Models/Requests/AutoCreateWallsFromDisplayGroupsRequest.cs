/*
 * Request body carrying one flag, StartWallsAfterCreation, which defaults to false.
 */
namespace DesktopServer.WebAPI.Models.Requests
{
    public class AutoCreateWallsFromDisplayGroupsRequest
    {
        public bool StartWallsAfterCreation { get; set; }
    }
}
