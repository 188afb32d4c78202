using Core.Utility;

namespace DesktopServer.Sources
{
    public class SourcesWindsorInstaller : BaseWindsorInstaller<SourcesWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
