using Core.Utility;

namespace DesktopServer.DisplayControl
{
    public class DisplayControlWindsorInstaller : BaseWindsorInstaller<DisplayControlWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
