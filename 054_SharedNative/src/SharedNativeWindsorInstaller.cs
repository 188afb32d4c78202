using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace Shared.Native
{
    public class SharedNativeWindsorInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(Component.For<IKernel32>().ImplementedBy<Kernel32>().LifestyleSingleton());
        }
    }
}
