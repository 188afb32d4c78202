/*
 * Processing steps for socket messages that add, delete or update a source window, or report that
 * a desktop disconnected.
 */
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.Services
{
    public interface IQuantRepositoryMessageProcessor
    {
        void ProcessQuantNewSourceMessage(MsgWcNewSourceWindow message);

        void ProcessQuantDeleteSourceMessage(MsgWcDeleteSourceWindow message);

        void ProcessQuantUpdateSourceMessage(MsgWcUpdateSourceWindow message);

        void ProcessQuantDesktopDisconnectedMessage(MsgWcDesktopDisconnected message);
    }
}
