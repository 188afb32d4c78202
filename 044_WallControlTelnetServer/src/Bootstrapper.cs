using System.Linq;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.Windsor;
using Diagnostics.Logging;
using Diagnostics.Logging.Enums;
using Diagnostics.Logging.Services;
using Shared.Branding.Infrastructure;

namespace WallControl.Telnet.Server
{
    public class Bootstrapper
    {
        private Server telnetServer;

        public void Initialise()
        {
            var windsorContainer = new WindsorContainer();
            windsorContainer.AddFacility<TypedFactoryFacility>();
            var inspector = windsorContainer.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single();
            windsorContainer.Install(new SharedBrandingWindsorInstaller(), new DiagnosticsLogWindsorInstaller(), new TelnetWindsorInstaller());


            var brandingContainer = windsorContainer.Resolve<IBrandingBootstrapper>();
            brandingContainer.Initialise();
            var appLocalisationBranding = brandingContainer.OEMStrings["OEM_APPLICATION_TAG"];

            var loggingConfigurationService = windsorContainer.Resolve<ILoggingConfigurationService>();
            loggingConfigurationService.ConfigureLogging(LoggedApplication.TelnetServer, appLocalisationBranding, string.Empty);

            telnetServer = windsorContainer.Resolve<Server>();
            telnetServer.Start();
        }

        public void Start()
        {
            telnetServer.Start();
        }

        public void Stop()
        {
            telnetServer.Stop();
        }
    }
}
