/*
 * SignalR payload wrapping a WallDto in UpdatedWall, which is null until assigned.
 */
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.WebAPI.Models.SignalR
{
    public class WallUpdatedDto
    {
        public WallDto UpdatedWall { get; set; }
    }
}
