using Castle.Windsor;
using Core.Utility;
using Server.Data;

namespace DesktopServer.Data
{
    public class DataWindsorInstaller : BaseWindsorInstaller<DataWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;

        /// <summary>
        /// The document store, and the data services on it, as the wall server installs them
        /// </summary>
        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Install(new ServerDataWindsorInstaller());
        }
    }
}
