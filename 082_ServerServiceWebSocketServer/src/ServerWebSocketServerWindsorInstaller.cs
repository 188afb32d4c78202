/*
 * Registers SocketServer in Castle Windsor as a single component behind both ISocketServer and
 * ISocketServerConnectionStatus, so both interfaces resolve to it.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Server.Service.WebSocketServer.Core;

namespace Server.Service.WebSocketServer
{
	public class ServerWebSocketServerWindsorInstaller : BaseWindsorInstaller<ServerWebSocketServerWindsorInstaller>
	{
		protected override bool IncludeSubNamespaces { get; set; } = true;

		protected override void RegisterComponents(IWindsorContainer container)
		{
			container.Register(
				Component.For<ISocketServer, ISocketServerConnectionStatus>().ImplementedBy<SocketServer>()
			);
		}
	}
}
