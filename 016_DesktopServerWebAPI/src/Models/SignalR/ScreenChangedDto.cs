/*
 * Wraps a single ScreenDto in one settable property and nothing else.
 */
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.WebAPI.Models.SignalR
{
    public class ScreenChangedDto
    {
        #region Public Properties

        public ScreenDto Screen { get; set; }

        #endregion
    }
}
