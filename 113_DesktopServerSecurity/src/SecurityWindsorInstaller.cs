using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using DesktopServer.Security.Infrastructure;

namespace DesktopServer.Security
{
    public class SecurityWindsorInstaller : BaseWindsorInstaller<SecurityWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<SecurityAdminServiceConnection>());
        }
    }
}
