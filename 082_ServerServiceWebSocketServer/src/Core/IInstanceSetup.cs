/*
 * Supplies the port the socket server binds and the WcId value sent in sync messages.
 */
using Server.Domain.Models;
using WallControlMessaging.Messages;

namespace Server.Service.WebSocketServer.Core
{
    public interface IInstanceSetup
    {
        int Port { get; }
        long WcId { get; }
        void Init(string name, string wallId);
    }
}
