using Core.Utility;

namespace DesktopServer.Domain
{
    public class DomainWindsorInstaller : BaseWindsorInstaller<DomainWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
