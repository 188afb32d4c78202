/*
 * Wraps a single ServerTopologyDto in one settable property and nothing else.
 */
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.WebAPI.Models.SignalR
{
    public class ServerTopologyChangedDto
    {
        #region Public Properties

        public ServerTopologyDto ServerTopology { get; set; }

        #endregion
    }
}
