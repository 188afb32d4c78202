/*
 * Registers the SQX provider's services in a Castle MicroKernel container: the audio controller
 * factory, the command dispatcher, the renderer and snapshot factory, the source-property and
 * OSD-variable factories, and the managed SQX wrapper. The class is exported through MEF as an
 * IProviderRegistration, so a host can find it and call Initialize with its kernel. Services
 * resolved before that call are not available from this provider.
 */
using System.ComponentModel.Composition;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using NativeAPIs.ManagedSqx;
using NativeAPIs.SQXEasy;
using NativeAPIs.SQXEasy.Interfaces;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Provider.SQX.Audio.Factory;
using Server.Provider.SQX.Models;

namespace Server.Provider.SQX
{
    [Export(typeof(IProviderRegistration))]
    public class SqxProviderRegistration : IProviderRegistration
    {
        /// <summary>
        /// No lifestyle is set, so each component uses Castle's default singleton lifestyle and
        /// every resolve gets one shared instance per kernel.
        /// </summary>
        public void Initialize(IKernel container)
        {
            // factories
            container.Register(Component.For<IAudioControllerFactory>().ImplementedBy<AudioControllerFactory>());

            // commands
            container.Register(Component.For<ICommandDispatcher>().ImplementedBy<SqxProvider>()
                .Named(typeof(SqxProvider).Name));

            // SQX components
            container.Register(Component.For<ISqxRenderer>().ImplementedBy<SqxRenderer>());
            // The renderer and the snapshot factory are registered separately, so each can be
            // resolved on its own.
            container.Register(Component.For<ISqxBitmapSnapshotFactory>().ImplementedBy<SqxBitmapSnapshotFactory>());

            // source properties
            container.Register(
                Component.For<IProviderSourcePropertyFactory<ISqxSourceDefinition, ISqxSourceInstance>>()
                    .ImplementedBy<SqxProviderSourcePropertyFactory>());

            //Preview Operations
            container.Register(Component.For<IProviderOsdVariableOperationsFactory<ISqxSourceInstance>>()
                .ImplementedBy<SqxProviderOsdVariableOperationsFactory>());

            // SqxManaged is registered against its own concrete type, so consumers resolve the
            // class directly rather than an interface.
            container.Register(Component.For<SqxManaged>().ImplementedBy<SqxManaged>());
        }
    }
}
