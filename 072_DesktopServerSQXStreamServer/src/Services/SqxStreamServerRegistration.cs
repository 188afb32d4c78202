/*
 * Registers the streaming types with a Castle Windsor kernel. Encoder and factory types are
 * transient, so each resolve gets a new instance, while the capabilities service is a singleton.
 * The five stream-server services use Windsor's default singleton lifestyle, so one controller,
 * coordinator, tracker and service are shared across the container. Initialize must run before any
 * of these interfaces are resolved.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using DesktopServer.SQXStreamServer.Interface.Services;
using NativeAPIs.ManagedSqx.Streaming.Factories;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;
using NativeAPIs.SQXEasy;
using NativeAPIs.SQXEasy.Interfaces;
using Shared.Native.Services.Interfaces;

namespace DesktopServer.SQXStreamServer.Services
{
    public interface ISqxStreamServerRegistration
    {
        void Initialize(IKernel container);
    }
    
    public class SqxStreamServerRegistration : ISqxStreamServerRegistration
    {
        /// <inheritdoc/>
        public void Initialize(IKernel container)
        {
            // Because the encoder is transient, each controller that resolves it gets its own
            // instance, which that controller disposes.
            container.Register(Component.For<ISqxStreamEncoder>().ImplementedBy<SqxStreamEncoder>().LifestyleTransient());
            container.Register(Component.For<ISqxCapabilitiesService>().ImplementedBy<SqxCapabilitiesService>().LifestyleSingleton());
            container.Register(Component.For<ISqxStreamFactory>().ImplementedBy<SqxStreamFactory>().LifestyleTransient());
            container.Register(Component.For<ISqxStreamInfoFactory>().ImplementedBy<SqxStreamInfoFactory>().LifestyleTransient());
            container.Register(Component.For<ISqxInterfaceSpecFactory>().ImplementedBy<SqxInterfaceSpecFactory>().LifestyleTransient());
            container.Register(Component.For<ISqxStreamDesktopSourceFactory>().ImplementedBy<SqxStreamDesktopSourceFactory>().LifestyleTransient());
            container.Register(Component.For<ISqxStreamVisionSourceFactory>().ImplementedBy<SqxStreamVisionSourceFactory>().LifestyleTransient());
            container.Register(Component.For<IStreamParamsFactory>().ImplementedBy<StreamParamsFactory>().LifestyleTransient());
            container.Register(Component.For<ISqxUrlSpecFactory>().ImplementedBy<SqxUrlSpecFactory>().LifestyleTransient());
            container.Register(Component.For<ISqxStreamUserFactory>().ImplementedBy<SqxStreamUserFactory>().LifestyleTransient());
            container.Register(Component.For<ISqxStreamNetworkSourceFactory>().ImplementedBy<SqxStreamNetworkSourceFactory>().LifestyleTransient());

            // With no lifestyle given, Windsor's default singleton applies; the tracker disposes
            // this shared controller when the tracker itself is disposed.
            container.Register(Component.For<ISqxStreamController>().ImplementedBy<SqxStreamController>());
            container.Register(Component.For<ISqxRgbStreamCoordinator>().ImplementedBy<SqxRgbStreamCoordinator>());
            container.Register(Component.For<ISqxRgbStreamTracker>().ImplementedBy<SqxRgbStreamTracker>());
            container.Register(Component.For<ISqxStreamService>().ImplementedBy<SqxStreamService>());
            container.Register(Component.For<IRgbStreamControllerService>().ImplementedBy<RgbStreamControllerService>());
        }
    }
}
