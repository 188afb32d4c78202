/*
 * Starts the security worker process. It builds a Castle Windsor container from the installers of
 * every module it uses, then initialises branding, then logging tagged with the branded
 * application tag, then the UI language from user settings. Finally it hands the command-line
 * arguments to the security service bootstrapper. The container and the bootstrapper are held in
 * fields for the life of the application.
 */
using System.Linq;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Core.Language;
using Diagnostics.Logging;
using Diagnostics.Logging.Enums;
using Diagnostics.Logging.Services;
using Security.Data;
using Security.Server.WorkerProcess.Services;
using Security.Service;
using Server.DBConnector;
using Shared.Branding.Infrastructure;
using Shared.Licensing;
using System.Windows;
using SecurityInfrastructure;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Models;

namespace Security.Server.WorkerProcess
{
    public partial class App
    {
        private ISecurityServiceBootstrapper securityServiceBootstrapper;
        private IWindsorContainer container;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            NativeDiagnostics.Log("===== Security Server Starting ======");

            // The container must exist before any of the Resolve calls below.
            AutoSetupContainer();

            // Branding is initialised first because the OEM application tag it loads is passed to
            // the logging configuration.
            var brandingBootstrapper = container.Resolve<IBrandingBootstrapper>();
            brandingBootstrapper.Initialise(false);

            string textTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            var loggingConfigurationService = container.Resolve<ILoggingConfigurationService>();
            loggingConfigurationService.ConfigureLogging(LoggedApplication.SecurityServer, textTag);

            var language = container.Resolve<IUserSettings>().Get<string>(UserSettingKeys.ApplicationLanguage);
            container.Resolve<ILanguageInitializer>().Initialise(language);

            var mainWindow = container.Resolve<IMainWindow>();
            mainWindow.DataContext = container.Resolve<IMainWindowViewModel>();
            mainWindow.Show();

            securityServiceBootstrapper = container.Resolve<ISecurityServiceBootstrapper>();
            // Go decides whether the process keeps running or shuts down.
            securityServiceBootstrapper.Go(e.Args);
        }

        private void AutoSetupContainer()
        {
            container = new WindsorContainer();
            container.AddFacility<TypedFactoryFacility>();

            // With the ArrayResolver, array dependencies receive every registered implementation,
            // and the true argument allows an empty array when none is registered.
            container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));

            // Removing the properties inspector stops Windsor from injecting settable properties,
            // so components get their dependencies only through constructors. Single throws unless
            // exactly one such contributor is present.
            PropertiesDependenciesModelInspector propertiesDependenciesModelInspector =
                container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>()
                    .Single();
            container.Kernel.ComponentModelBuilder.RemoveContributor(propertiesDependenciesModelInspector);

            // Every installer runs here, before OnStartup resolves its first service.
            container.Install(new SecurityServerWindsorInstaller(),
                              new SecurityServiceWindsorInstaller(),
                              new SecurityDataWindsorInstaller(),
                              new SharedBrandingWindsorInstaller(),
                              new DiagnosticsLogWindsorInstaller(),
                              new CoreLanguageWindsorInstaller(),
                              new CoreUtilityWindsorInstaller(),
                              new SharedLicensingWindsorInstaller(),
                              new ServerDBConnectorWindsorInstaller(),
                              new SecurityInfraWindsorInstaller());
        }
    }
}
