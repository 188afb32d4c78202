/*
 * Registers SecurityStatusService with the Windsor container as the component resolved for
 * ISecurityStatusService; the container supplies its constructor dependencies.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Shared.Licensing.Interface.Services;
using Shared.Licensing.Services;

namespace Shared.Licensing
{
    public class SharedLicensingWindsorInstaller : BaseWindsorInstaller<SharedLicensingWindsorInstaller>
    {
        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(
                Component.For<ISecurityStatusService>().ImplementedBy<SecurityStatusService>()
            );
        }
    }
}
