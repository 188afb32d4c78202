/*
 * Operations that react to socket messages: a desktop connecting or disconnecting, a window
 * rendered, a window failing to open, and a window closed.
 */
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.Services
{
    public interface IQuantOpenSourceRepositoryMessageProcessor
    {
        void ClientConnect(MsgWcDesktopConnected message);

        void ClientDisconnect(MsgWcDesktopDisconnected message);

        void ProcessPositionWindowRenderedResponse(MsgWcResponsePositionWindowRendered message);

        void WindowFailedToOpen(MsgWcRequestSourceWindowFailed message);

        void WindowHasBeenClosed(MsgWcCloseWindow message);
    }
}
