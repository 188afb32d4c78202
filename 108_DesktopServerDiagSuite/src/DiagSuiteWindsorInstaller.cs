using Core.Utility;

namespace DesktopServer.DiagSuite
{
    public class DiagSuiteWindsorInstaller : BaseWindsorInstaller<DiagSuiteWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
