using System;

namespace DesktopServer.WebAPI.Hubs
{
    /// <summary>
    /// The hub that the wall servers connect to for the desktop server's callbacks
    /// </summary>
    public interface IInternalCallbackHub
    {
        void SetWallId(Guid wallId);
    }
}
