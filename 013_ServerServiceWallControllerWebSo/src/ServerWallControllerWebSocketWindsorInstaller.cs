/*
 * Wires the wall-controller websocket components into a Windsor container. The tracker and update
 * operation get Windsor's default singleton lifestyle, so both message handlers and the operation
 * share one tracker and one desktop list. The two handlers are listed as transient
 * ISocketMessageHandler implementations for the base installer to register.
 */
using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Server.Service.WallController.WebSocketInterface.MessageHandlers;
using Server.Service.WallController.WebSocketInterface.Operations;
using Server.Service.WallController.WebSocketInterface.Services;
using Server.Service.WebSocketServer;
using Server.Provider.Utility.Interfaces;

namespace Server.Service.WallController.WebSocketInterface
{
    public class ServerWallControllerWebSocketWindsorInstaller : BaseWindsorInstaller<ServerWallControllerWebSocketWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // A single instance matters here: the tracker holds state and subscribes to the socket
            // server's lost-connection event in its constructor, so a second instance would keep
            // its own separate desktop list.
            container.Register(Component
                .For<IQuantConnectionTracker>()
                .ImplementedBy<QuantConnectionTracker>());
            container.Register(Component
                .For<IQuantClientsUpdateOperation>()
                .ImplementedBy<QuantClientsUpdateOperation>());
        }

        protected override List<RegistrationPair> Transients { get; set; } =
            new List<RegistrationPair>()
            {
                new RegistrationPair(typeof(ISocketMessageHandler), typeof(QuantClientConnectedHandler)),
                new RegistrationPair(typeof(ISocketMessageHandler), typeof(QuantClientDisconnectedHandler))
            };

        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
