/*
 * Registers the Quant provider's repositories, converter, provider, socket message handlers and
 * property factory with a Castle Windsor kernel. The MEF Export attribute lets a host composing
 * IProviderRegistration parts find this class and call Initialize with its container.
 */
using Castle.MicroKernel;
using System.ComponentModel.Composition;
using Castle.MicroKernel.Registration;
using Server.Provider.Quant.Services;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Quant.MessageHandlers;
using Server.Service.WebSocketServer;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Quant.Models;

namespace Server.Provider.Quant
{
    [Export(typeof(IProviderRegistration))]
    public class QuantProviderRegistration : IProviderRegistration
    {
        #region Methods

        public void Initialize(IKernel container)
        {
            container.Register(Component.For<IQuantAggregatedRepository>().ImplementedBy<QuantAggregatedRepository>());
            container.Register(Component.For<IQuantSourceWindowConverter>().ImplementedBy<QuantSourceWindowConverter>());
            // One component serves both interfaces, so under Windsor's default singleton
            // lifestyle, code resolving either interface receives the same open-sources repository
            // instance.
            container.Register(Component.For<IQuantOpenSourcesRepository, IQuantOpenSourceRepositoryMessageProcessor>().ImplementedBy<QuantOpenSourcesRepository>());
            // Likewise, a single live-sources instance backs both of its interfaces.
            container.Register(Component.For<IQuantLiveSourcesRepository, IQuantRepositoryMessageProcessor>().ImplementedBy<QuantLiveSourcesRepository>());
            // Named with the same string ProviderName returns, and exposed as both
            // ICommandDispatcher and IQuantOperationsProvider.
            container.Register(Component.For<ICommandDispatcher, IQuantOperationsProvider>().ImplementedBy<QuantProvider>().Named(nameof(QuantProvider)));

            #region ISocketMessageHandler

            // Each handler is a separate registration of the same service. Resolving all
            // ISocketMessageHandler components yields all eight, while a single resolve returns
            // the first one registered.
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<QuantClosedWindowHandler>());
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<OpenWindowFailResponseHandler>());
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<PositionWindowRenderedResponseHandler>());
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<ConnectedClientHandler>());
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<DisconnectClientHandler>());
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<UpdateSourceWindowHandler>());
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<NewSourceAvailableHandler>());
            container.Register(Component.For<ISocketMessageHandler>().ImplementedBy<SourceDeletedHandler>());

            #endregion

            #region IProviderSourcePropertyFactory

            // Supplies the property factory that QuantProvider's base constructor requires.
            container.Register(Component.For<IProviderSourcePropertyFactory<IQuantSourceDefinition, IQuantSourceInstance>>().ImplementedBy<QuantProviderSourcePropertyFactory>());

            #endregion

        }

        #endregion
    }
}
