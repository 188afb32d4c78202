/*
 * Wraps a single WallDto in one settable property and nothing else.
 */
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.WebAPI.Models.SignalR
{
    public class WallAddedDto
    {
        #region Public properties

        public WallDto AddedWall { get; set; }

        #endregion
    }
}
