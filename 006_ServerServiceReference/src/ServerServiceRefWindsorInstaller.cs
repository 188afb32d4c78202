/*
 * Registers the desktop capture services with the Castle Windsor container, mapping each interface
 * to one implementation; with no lifestyle given, Windsor's default singleton lifestyle applies.
 * The base installer's IncludeSubNamespaces switch is turned on.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Server.Service.DesktopCapture;

namespace Server.ServiceReference
{
    public class ServerServiceRefWindsorInstaller : BaseWindsorInstaller<ServerServiceRefWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(
                Component
                    .For<IDesktopCaptureOnDemand>()
                    .ImplementedBy<DesktopCaptureOnDemand>());

            container.Register(
                Component
                    .For<IDesktopCaptureProvider>()
                    .ImplementedBy<DesktopCaptureProvider>());
        }

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
