using Core.Utility;

namespace DesktopServer.Data
{
    public class DataWindsorInstaller : BaseWindsorInstaller<DataWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
