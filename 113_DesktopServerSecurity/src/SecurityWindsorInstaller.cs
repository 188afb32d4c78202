using Core.Utility;

namespace DesktopServer.Security
{
    public class SecurityWindsorInstaller : BaseWindsorInstaller<SecurityWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
