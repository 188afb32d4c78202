using Core.Utility;

namespace DesktopServer.ServiceReference
{
    public class ServiceReferenceWindsorInstaller : BaseWindsorInstaller<ServiceReferenceWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
