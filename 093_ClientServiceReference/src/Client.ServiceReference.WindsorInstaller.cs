/*
 * Registers the client service-reference components with a Castle Windsor container. One
 * translator is registered directly through the container's Register call. Six
 * interface-to-implementation pairs are listed for the base installer: the server connection,
 * service proxy, desktop server client, connection factory and two SignalR hub services.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Client.ServiceReference.Factory;
using Client.ServiceReference.Factory.Interfaces;
using Client.ServiceReference.ServerConnections;
using Client.ServiceReference.WebAPI.DesktopServer;
using Client.ServiceReference.WebAPI.WallServer;
using Core.Utility;
using Server.WebAPI.Interface.Translators;
using System.Collections.Generic;

namespace Client.ServiceReference
{
    public class ClientServiceRefWindsorInstaller : BaseWindsorInstaller<ClientServiceRefWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // Registered directly on the container, outside the pair list below.
            container.Register(Component.For<ISourcePropertiesTranslator>().ImplementedBy<SourcePropertiesTranslator>());
        }
        
        /// <summary>
        /// Each pair names an interface followed by its implementation; the base installer reads
        /// this overridden list.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IServerConnection), typeof(ServerConnection)),
            new RegistrationPair(typeof(IServiceProxy), typeof(ServiceProxy)),
            new RegistrationPair(typeof(IDesktopServerClient), typeof(DesktopServerClient)),
            new RegistrationPair(typeof(IConnectionFactory), typeof(ServerConnectionFactory)),
            new RegistrationPair(typeof(IWallServerSignalRHubService), typeof(WallServerSignalRHubService)),
            new RegistrationPair(typeof(IDesktopServerSignalRHubService), typeof(DesktopServerSignalRHubService)),

        };
        
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
