/*
 * Carries only a wall Guid, with no other wall data.
 */
using System;

namespace DesktopServer.WebAPI.Models.SignalR
{
    public class WallDeletedDto
    {
        #region Public properties

        public Guid WallId { get; set; }

        #endregion
    }
}
