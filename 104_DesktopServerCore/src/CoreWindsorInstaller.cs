using Core.Utility;

namespace DesktopServer.Core
{
    public class CoreWindsorInstaller : BaseWindsorInstaller<CoreWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
