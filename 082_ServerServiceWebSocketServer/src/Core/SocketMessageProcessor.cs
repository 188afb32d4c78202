/*
 * Routes incoming socket messages to their handlers. The constructor sets the server's
 * ProcessQueueAction, so each handed-over queue is drained on a background task. Each message goes
 * to every handler whose MessageKey equals its MessageType. Messages with no matching handler fall
 * through to a switch that sends source-window failures to QuantSourceLauncher and logs everything
 * else.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Service.WebSocketServer.Core
{
	public class SocketMessageProcessor : ISocketMessageProcessor
	{
		private readonly IMessageSerialization messageSerializer;
		private readonly IEnumerable<ISocketMessageHandler> registeredMessageHandlers;

		public SocketMessageProcessor(IMessageSerialization messageSerialization, ISocketServer socketServer, params ISocketMessageHandler[] socketMessageHandlers)
		{
			messageSerializer = messageSerialization;
			socketServer.ProcessQueueAction = unprocessedMessages =>
			{
				// If two tasks drain the same queue, TryDequeue still gives each message to only
				// one of them.
				Task.Run(() => ProcessMessageQueue(unprocessedMessages));
			};
			registeredMessageHandlers = socketMessageHandlers.ToList();
		}

		private void ProcessMessageQueue(ConcurrentQueue<UnprocessedMessage> unprocessedMessages)
		{
			while (unprocessedMessages.TryDequeue(out UnprocessedMessage unprocessedMessage))
			{
				bool handled = false;

				// Several handlers can match one key, and all of them run in registration order.
				var matchingMessageHandlers = registeredMessageHandlers.Where(x => x.MessageKey == unprocessedMessage.MessageType);
				foreach (var messageHandler in matchingMessageHandlers)
				{
					messageHandler.ProcessMessage(unprocessedMessage.RawMessage);
					handled = true;
				}

				if (!handled)
				{
					switch (unprocessedMessage.MessageType)
					{
						case "msgwcrequestsourcewindowfailed":
							// The launcher updates its controls and its handle table on the UI thread.
							System.Windows.Application.Current.Dispatcher.Invoke(() => QuantSourceLauncher.Cmd_MsgWcRequestSourceWindowFailed(messageSerializer.Deserialize<MsgWcRequestSourceWindowFailed>(unprocessedMessage.RawMessage)));
							break;
						// This label shares the default block, so this message type is also logged
						// as unexpected.
						case "msgwcupdatesourcewindow":
						default: {

							MLog.LogError("Unexpected msg reveived " + unprocessedMessage.RawMessage);
						} break;
					}
				}
			}
		}
	}
}
