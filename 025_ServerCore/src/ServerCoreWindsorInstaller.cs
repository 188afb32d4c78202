/*
 * Registers the server core's services with a Castle Windsor container for the base installer to
 * run. RegisterComponents adds explicit mappings: some expose one implementation under two
 * interfaces, and some declare factory interfaces that Windsor implements itself. The Transients
 * list adds SchedulerClient as a transient pair, and the two flag overrides turn on private types
 * and sub-namespaces for the base installer.
 */
using System.Collections.Generic;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Core.Utility.Interfaces;
using NativeAPIs.SQXEasy;
using Server.Core.Factories;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Core.Repositories;
using Server.Core.Services;
using Server.Domain.Models.Windows;
using Server.Provider.SQX.Audio;
using Server.Provider.SQX.Audio.Devices;
using Server.Provider.SQX.Audio.Services;
using Server.Service.LegacyHaspWrapper;
using Server.Service.WallController.Operations.Carousel;
using Shared.Licensing.Facade;
using Shared.Native.Services.Interfaces;
using WallControlMessaging;

namespace Server.Core
{
    public class ServerCoreWindsorInstaller : BaseWindsorInstaller<ServerCoreWindsorInstaller>
    {
        /// <summary>
        /// None of these registrations sets a lifestyle, so Windsor's default singleton applies:
        /// each service resolves to one shared instance for the container's life.
        /// </summary>
        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<IReaderWriterLockSlim>().ImplementedBy<ReaderWriterLockSlimWrapper>());
            container.Register(Component.For<IDefaultAudioDevice>().ImplementedBy<DefaultAudioDevice>());
            container.Register(Component.For<IAudioSessionManager>().ImplementedBy<AudioSessionManagerWrapper>());


            // Register classes as their own interface
            container.Register(
                Component.For<ILicensingFacade>().ImplementedBy<LegacyHaspLicensing>());
            // Windsor refuses two components with the same name; the explicit name keeps this one
            // from taking the default name, which is the implementation's full type name.
            container.Register(
               Component.For<IUserSettings>().ImplementedBy<global::Core.Utility.Settings.FakeSettings>().Named("ServerCoreFakeSettingss"));

            container.Register(
                Component.For<IMessageSerialization>().ImplementedBy<MessageSerialization>());
            // One component serves both interfaces, so resolving either one returns the same
            // singleton ServerIdentityService.
            container.Register(
                Component.For<IServerIdentityService, IWallIdProvider>().ImplementedBy<ServerIdentityService>());
            container.Register(
                Component.For<IWallTemplateRepository, IWallTemplateEditableRepository>().ImplementedBy<WallTemplateRepository>());
            container.Register(
                Component.For<Server.Provider.Utility.Interfaces.IShutdownActionRegistration, IShutdownActionExecutor>()
                    .ImplementedBy<ShutdownActionService>());
            // AsFactory has Windsor generate the factory's implementation; this works only once
            // the typed factory facility has been added to the container.
            container.Register(
                Component.For<IInternalSignalRHubServiceFactory>().AsFactory());
            container.Register(
                Component.For<IDesktopServerClientFactory>().AsFactory());
            container.Register(
                Component.For<IInternalSignalRTimeoutHelperService>().ImplementedBy<InternalSignalRTimeoutHelperService>());
            container.Register(
                Component.For<ISqxCapabilitiesService>().ImplementedBy<SqxCapabilitiesService>());
        }

        protected override List<RegistrationPair> Transients { get; set; } =
            new List<RegistrationPair>
            {
                new RegistrationPair(typeof(ISchedulerClient), typeof(SchedulerClient)),
            };

        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
