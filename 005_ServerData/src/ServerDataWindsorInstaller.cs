/*
 * Registers this data layer's services and translators with a Castle Windsor container, pairing
 * each interface with one concrete class so that consumers receive them through constructor
 * injection. No lifestyle is given, so Windsor's default singleton applies. Every service that
 * resolves IDocumentStoreHolder therefore shares one holder and one document store.
 */
namespace Server.Data
{
    using global::Server.Data.Interface.Services;

    using global::Server.Data.Services;

    using global::Server.Data.Translators;
    using global::Server.Data.Translators.Asset;

    using JetBrains.Annotations;

    using Shared.Data.Interfaces;

    using Castle.MicroKernel.Registration;
    using Castle.Windsor;

    using Core.Utility;

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class ServerDataWindsorInstaller : BaseWindsorInstaller<ServerDataWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;

        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override void RegisterComponents(IWindsorContainer container)
        {

            container.Register(Component.For<IWallConfigDataToDomainTranslator>().ImplementedBy<WallConfigDataToDomainTranslator>());
            container.Register(Component.For<IGlobalConfigDataService>().ImplementedBy<GlobalConfigDataService>());
            container.Register(Component.For<IGlobalConfigDataToDomainTranslator>().ImplementedBy<GlobalConfigDataToDomainTranslator>());

            container.Register(Component.For<ILayoutDataService>().ImplementedBy<LayoutDataService>());
            container.Register(Component.For<IWallConfigDataService>().ImplementedBy<WallConfigDataService>());

            container.Register(Component.For<ILayoutSerialisationService>().ImplementedBy<LayoutSerialisationService>());
            container.Register(Component.For<IWallTopologyTranslator>().ImplementedBy<WallTopologyTranslator>());



            // The holder's Store is null until InitialiseAsync has completed. Startup must run
            // that before any service registered above opens a session.
            container.Register(Component.For<IDocumentStoreHolder>().ImplementedBy<DocumentStoreHolder>());
        }
    }
}
