using Core.Utility;

namespace DesktopServer.Collaboration.Service
{
    public class CollaborationWindsorInstaller : BaseWindsorInstaller<CollaborationWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
