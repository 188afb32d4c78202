/*
 * Configures the shared Windsor installer base for this assembly, including sub-namespaces and
 * excluding types whose namespace contains DesignTime.
 */
using Core.Utility;

namespace Server.Provider.BrowserControl
{
    public class BrowserControlWindsorInstaller : BaseWindsorInstaller<BrowserControlWindsorInstaller>
    {
        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override System.Predicate<System.Type> Exclusions { get; set; } = type => type.Namespace.Contains("DesignTime");
    }
}
