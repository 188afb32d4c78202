/*
 * Registers the connection model and host entry cache service with a Castle Windsor container,
 * binding each interface to one implementation.
 */
namespace Client.Core
{
    using Castle.MicroKernel.Registration;
    using Castle.Windsor;
    using Client.Core.Interface.Models;
    using Client.Core.Services;
    using global::Core.Utility;

    public class ClientCoreWindsorInstaller : BaseWindsorInstaller<ClientCoreWindsorInstaller>
    {
        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override void RegisterComponents(IWindsorContainer container)
        {
            // No lifestyle is given, so Windsor's default singleton lifestyle applies per
            // container.
            container.Register(
                Component.For<IServerConnectionModel>().ImplementedBy<ServerConnectionModel>());

            container.Register(
                Component.For<IHostEntryCacheService>().ImplementedBy<HostEntryCacheService>());
        }
    }
}
