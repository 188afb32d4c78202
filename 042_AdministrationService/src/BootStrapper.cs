/*
 * Builds the Castle Windsor container from several installers and initialises branding, the NLog
 * configuration and the stopwatch from it. It then resolves the AdministrationService and the
 * WindowsServiceInstaller. Initialise must run before RegisterService, StopService or any use of
 * Service or StopWatch, because those members are only assigned there. RegisterService hands the
 * resolved service to the Windows service runtime and blocks. StopService stops it only while that
 * run is in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using Administration.Service.Migrations;
using Administration.Service.Services;
using Administration.Service.Utility;
using Administration.Service.Utility.EventLog;
using Administration.Service.Wcf;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Core.Utility;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Diagnostics.Logging.Enums;
using Diagnostics.Logging.Services;
using NLog;
using Shared.Branding.Infrastructure;

namespace Administration.Service
{
    /// <summary>
    /// Registers the service host, the service installer and a named logger. It lists
    /// ChangeDirectoryPermissionsOnStart as a transient pair for the base installer, with
    /// sub-namespaces included in its scanning.
    /// </summary>
    public class AdminsServiceWindsorInstaller : BaseWindsorInstaller<AdminsServiceWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // Only components that take ILogger from the container receive this "ServiceLogger"
            // instance. Classes calling GetCurrentClassLogger are unaffected.
            container.Register(Component.For<ILogger>().Instance(LogManager.GetLogger("ServiceLogger")));
            container.Register(Component.For<AdministrationService>().ImplementedBy<AdministrationService>());
            container.Register(Component.For<WindowsServiceInstaller>().ImplementedBy<WindowsServiceInstaller>());
        }

        protected override List<RegistrationPair> Transients { get; set; } =
            new List<RegistrationPair>
                {
                    new RegistrationPair(
                        typeof(IChangeDirectoryPermissionsOnStart),
                        typeof(ChangeDirectoryPermissionsOnStart)),
                };

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }

    public sealed class Bootstrapper : IDisposable
    {
        private readonly IWindsorContainer container = new WindsorContainer();

        private ILogger logger = LogManager.GetCurrentClassLogger();
        private string oemApplicationName;

        private IBrandingBootstrapper brandingBootstrapper;

        private IStopWatchService stopWatchService;

        private AdministrationService administrationService;

        /// <summary>
        /// True only while ServiceBase.Run is blocking inside RegisterService; StopService checks
        /// it.
        /// </summary>
        private bool isRunning;

        public IWindowsServiceInstaller Service { get; private set; }

        public IStopWatchService StopWatch
        {
            get
            {
                return this.stopWatchService;
            }
        }

        /// <summary>
        /// The install flag is true when "install" appears among the command arguments. It is
        /// passed to the NLog config file installer below.
        /// </summary>
        public void Initialise(bool install)
        {
            this.container.AddFacility<TypedFactoryFacility>();
            // The second argument lets array dependencies resolve to an empty array when no
            // implementations are registered.
            this.container.Kernel.Resolver.AddSubResolver(new ArrayResolver(this.container.Kernel, true));
            // Removing Windsor's property dependency inspector stops the container from injecting
            // public settable properties, leaving constructor injection only. Single() throws if
            // the inspector is absent.
            var subResolver = this.container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single();
            this.container.Kernel.ComponentModelBuilder.RemoveContributor(subResolver);

            this.container.Install(
                new AdminsServiceWindsorInstaller(),
                    new AdminServiceMigrationsWindsorInstaller(),
                    new AdminServiceUtilityWindsorInstaller(),
                    new AdminServiceWcfWindsorInstaller(),
                    new SharedBrandingWindsorInstaller(),
                    new CoreUtilityWindsorInstaller(),
                    new DiagnosticsLogWindsorInstaller());


            this.brandingBootstrapper = this.container.Resolve<IBrandingBootstrapper>();
            // Branding must be initialised before OEMStrings is read, since the OEM application
            // tag drives the logging setup below.
            this.brandingBootstrapper.Initialise(true);

            var oemTag = this.brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            // The NLog config file is installed before ConfigureLogging, so logging is configured
            // from the installed file.
            this.container.Resolve<ILogConfigFileInstaller>().InstallNLogConfigFile(install);

            var loggingConfigurationService = this.container.Resolve<ILoggingConfigurationService>();
            loggingConfigurationService.ConfigureLogging(LoggedApplication.AdminService, oemTag, string.Empty);

            // The handler captures the resolved logging service, so unhandled exceptions in any
            // thread of the process are passed to it for the rest of the process lifetime.
            AppDomain.CurrentDomain.UnhandledException +=
                (s, ex) =>
                    {
                        loggingConfigurationService.HandleUnhandledException(ex);
                    };

            this.stopWatchService = this.container.Resolve<IStopWatchService>();

            var config = this.container.Resolve<IConfig>();
            // The flag is set before Start because StopWatchService.Start returns without creating
            // a stopwatch when disabled. The setting defaults to false when absent.
            this.stopWatchService.StopwatchEnabled = config.GetSetting("appSettings", "StopWatch", false);

            this.stopWatchService.Start();
            this.stopWatchService.RecordTime("Run");

            this.administrationService = this.container.Resolve<AdministrationService>();
            this.Service = this.container.Resolve<WindowsServiceInstaller>();
            // Initialise sets the service names and adds the child installers. Program relies on
            // these for help text, status, install, start and stop.
            this.Service.Initialise();
        }

        public void RegisterService()
        {
            try
            {
                this.logger.Info("Service::Run as Service");

                this.isRunning = true;
                // ServiceBase.Run blocks until the service stops, so isRunning stays true for the
                // whole time the service runs.
                ServiceBase.Run(this.administrationService);
                this.isRunning = false;
            }
            catch (Exception e)
            {
                this.isRunning = false;
                this.logger.Fatal(e);
            }
        }

        /// <summary>
        /// Stops the hosted ServiceBase only while RegisterService is blocking; otherwise it just
        /// logs.
        /// </summary>
        public void StopService()
        {
            if (this.isRunning)
            {
                this.logger.Info("Service::Stop");
                this.administrationService.Stop();
                return;
            }

            this.logger.Info("Service is not running");
        }

        private void ConfigureLogging()
        {
            this.stopWatchService.RecordTime("Bootstrapper:ConfigureLogging");
            this.oemApplicationName = this.brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

            var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH_mm");
            NLog.GlobalDiagnosticsContext.Set("OEM_APPLICATION_TAG", this.oemApplicationName);
            NLog.GlobalDiagnosticsContext.Set("timestamp", timestamp);
        }

        /// <summary>
        /// Disposing the container also releases the components it created.
        /// </summary>
        public void Dispose()
        {
            this.container.Dispose();
        }
    }
}
