/*
 * Registers, removes, migrates, starts and stops the Windows service for the command-line path. It
 * also runs the post-install and post-uninstall tasks. Initialise must be called first: it derives
 * the service names from the OEM tag, reads the start timeout and adds the ServiceInstaller and
 * ServiceProcessInstaller as children. It also hooks the process installer's AfterInstall and
 * AfterUninstall events to the post-install and post-uninstall tasks. Install and Uninstall run
 * this installer inside a TransactedInstaller, so an exception from a post-install task fails the
 * transaction. The public commands return 0 or 1 as process exit codes for Program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO.Abstractions;
using System.Reflection;
using System.ServiceProcess;
using Administration.Service.Domain.Exceptions;
using Administration.Service.Migrations.OnInstall;
using Administration.Service.Migrations.OnUninstall;
using Administration.Service.Services;
using Administration.Service.Utility.EventLog;
using Core.Utility.Interfaces;
using Diagnostics.Logging.Services;
using NLog;

using Shared.Branding.Infrastructure;

namespace Administration.Service
{
    [RunInstaller(true)]
    public class WindowsServiceInstaller : Installer, IWindowsServiceInstaller
    {
        /// <summary>
        /// Static, so the tag set by Initialise is shared by every instance.
        /// </summary>
        private static string oemApplicationName = string.Empty;

        private readonly AdministrationService administrationService;
        private readonly IBrandingBootstrapper brandingBootstrapper;

        private readonly IChangeDirectoryPermissionsOnStart changePermissions;

        private readonly IClearDataService clearDataService;

        private readonly IConfig configuration;

        private readonly ICreateEventSources createEventSource;

        private readonly IDatabaseBackup databaseBackup;

        private readonly IDefaultFirewallRulesService defaultFirewallRulesService;

        private readonly IEnvironmentWrapper environmentWrapper;

        private readonly IFileSystem fileSystem;

        private readonly ILegacyHaspInterfaceRegistryService legacyHaspInterfaceRegistryService;

        private readonly ILogConfigFileInstaller logConfigFileInstaller;

        private readonly ILoggingConfigurationService loggingConfigurationService;

        private readonly Migrations.Abstraction.IMigrationService migrationService;

        private readonly IQuantRegistryService quantRegistryService;

        private readonly Services.IGlobalServicesTimeoutService globalServicesTimeoutService;

        private readonly IStopWatchService stopWatchService;

        private ServiceInstaller serviceInstaller;

        private ServiceProcessInstaller processInstaller;

        /// <summary>
        /// Interpreted as minutes by StartService and StopService. It is replaced in Initialise by
        /// the ServiceStartupTimeout setting, which defaults to 120.
        /// </summary>
        private int serviceStartTimeout = 120;


        private NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        public WindowsServiceInstaller(AdministrationService administrationService,
                                       IBrandingBootstrapper brandingBootstrapper,
                                       IChangeDirectoryPermissionsOnStart changePermissions,
                                       IClearDataService clearDataService,
                                       IConfig configuration,
                                       ICreateEventSources createEventSource,
                                       IDatabaseBackup databaseBackup,
                                       IDefaultFirewallRulesService defaultFirewallRulesService,
                                       IEnvironmentWrapper environmentWrapper,
                                       IFileSystem fileSystem,
                                       ILegacyHaspInterfaceRegistryService legacyHaspInterfaceRegistryService,
                                       ILogConfigFileInstaller logConfigFileInstaller,
                                       ILoggingConfigurationService loggingConfigurationService,
                                       Migrations.Abstraction.IMigrationService migrationService,
                                       IQuantRegistryService quantRegistryService,
                                       IStopWatchService stopWatchService, 
                                       IGlobalServicesTimeoutService globalServicesTimeoutService)
        {
            this.administrationService = administrationService;
            this.changePermissions = changePermissions;
            this.legacyHaspInterfaceRegistryService = legacyHaspInterfaceRegistryService;
            this.logConfigFileInstaller = logConfigFileInstaller;
            this.loggingConfigurationService = loggingConfigurationService;
            this.quantRegistryService = quantRegistryService;
            this.createEventSource = createEventSource;
            this.configuration = configuration;
            this.migrationService = migrationService;
            this.clearDataService = clearDataService;
            this.brandingBootstrapper = brandingBootstrapper;
            this.stopWatchService = stopWatchService;
            this.environmentWrapper = environmentWrapper;
            this.fileSystem = fileSystem;
            this.databaseBackup = databaseBackup;
            this.defaultFirewallRulesService = defaultFirewallRulesService;
            this.globalServicesTimeoutService = globalServicesTimeoutService;
        }

        public string ServiceName { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>
        /// Exceptions are logged and swallowed, so a failure here can leave ServiceName,
        /// DisplayName and the child installers unset for later calls.
        /// </summary>
        public void Initialise()
        {
            try
            {
                this.logger.Info("Initialise");
                this.stopWatchService.RecordTime("Initialise");
                serviceStartTimeout = this.configuration.GetSetting("appSettings", "ServiceStartupTimeout", 120);

                // If brandingBootstrapper is null, the tag is null and the concatenation below
                // yields " Administration Service". For tag "T" the name is "T Administration
                // Service".
                oemApplicationName = this.brandingBootstrapper?.OEMStrings["OEM_APPLICATION_TAG"];
                this.DisplayName = oemApplicationName + " Administration Service";

                // The service name equals the display name. StartService, StopService and
                // Program's status command look the service up by this name.
                ServiceName = this.DisplayName;
                this.logger.Info("ServiceName: " + ServiceName);
                this.processInstaller = new ServiceProcessInstaller();
                this.processInstaller.Account = ServiceAccount.LocalSystem;
                // These hooks are what trigger OnAfterInstallation and OnAfterUnInstallation when
                // the transacted installer runs.
                this.processInstaller.AfterInstall += OnAfterInstallation;
                this.processInstaller.AfterUninstall += OnAfterUnInstallation;

                this.serviceInstaller = new ServiceInstaller();
                this.serviceInstaller.StartType = ServiceStartMode.Automatic;
                this.serviceInstaller.DisplayName = this.DisplayName;
                this.serviceInstaller.ServiceName = this.ServiceName;
                this.serviceInstaller.Description = "Performs administrative tasks which require elevated permissions";

                this.Installers.Add(this.serviceInstaller);
                // The process installer is added after the service installer, so its AfterInstall
                // hook fires after the service installer has run.
                this.Installers.Add(this.processInstaller);
            }
            catch (Exception e)
            {
                this.logger.Fatal(e, "Failed to initialise");
            }
        }

        /// <summary>
        /// The TransactedInstaller rolls back all child installers if any step, including the
        /// post-install hook, throws. The resulting exception is logged and reported as exit code
        /// 1.
        /// </summary>
        public int Install()
        {
            this.logger.Info("###### Performing Service Installation ######");
            TransactedInstaller installer = this.GetTransactedInstaller();
            var savedState = new Hashtable();
            try
            {
                this.stopWatchService.RecordTime("Begin Install");
                installer.Install(savedState);
                this.stopWatchService.RecordTime("End Install");
                return 0;
            }
            catch (Exception e)
            {
                this.logger.Fatal(e, "Failed to Install Service");
                return 1;
            }
        }

        public int Uninstall()
        {
            TransactedInstaller installer = this.GetTransactedInstaller();

            this.logger.Info("###### Performing Service UnInstallation ######");
            this.stopWatchService.RecordTime("Begin Uninstall");
            try
            {
                // Stops the hosted ServiceBase instance first. A failure here is logged and
                // uninstallation still continues.
                this.administrationService.Stop();
            }
            catch (Exception e)
            {
                this.logger.Fatal(e);
            }

            try
            {
                // No saved state is passed to Uninstall.
                installer.Uninstall(null);
                this.stopWatchService.RecordTime("End Uninstall");
                return 0;
            }
            catch (Exception e)
            {
                this.logger.Fatal(e);
                return 0;
            }
        }

        /// <summary>
        /// Migrate runs before VersionStamp, so the version stamp is only written after a migration
        /// completes without throwing. The finally block records the end time on both success and
        /// failure.
        /// </summary>
        public int Upgrade()
        {
            try
            {
                this.stopWatchService.RecordTime("Begin Upgrade");
                this.logger.Info("###### Performing Service Upgrade ######");
                this.migrationService.Migrate();
                this.migrationService.VersionStamp();
                return 0;
            }
            catch (Exception e)
            {
                this.logger.Fatal(e);
                return 1;
            }
            finally
            {
                this.stopWatchService.RecordTime("End Upgrade");
            }
        }

        public int Repair()
        {
            try
            {
                this.logger.Info("###### Performing Service Repair ######");
                return 0;
            }
            catch (Exception e)
            {
                this.logger.Fatal(e);
                return 1;
            }
        }

        /// <summary>
        /// Only a Running service is stopped. WaitForStatus waits up to serviceStartTimeout
        /// minutes, for example 120 minutes with the default. A timeout or a missing service is
        /// logged, and 0 is still returned.
        /// </summary>
        public int StopService()
        {
            try
            {
                this.stopWatchService.RecordTime("Begin Stop Service Command");
                var timeOut = TimeSpan.FromMinutes(serviceStartTimeout);
                using (var controller = new ServiceController(ServiceName))
                {
                    if (controller.Status == ServiceControllerStatus.Running)
                    {
                        controller.Stop();
                        controller.WaitForStatus(ServiceControllerStatus.Stopped, timeOut);
                    }
                }
            }
            catch (Exception e)
            {
                this.logger.Error(e);
            }

            return 0;
        }

        /// <summary>
        /// Only a Stopped service is started, so a service that is starting or already running is
        /// left alone. It waits up to serviceStartTimeout minutes for Running, and errors are
        /// logged with 0 returned.
        /// </summary>
        public int StartService()
        {
            try
            {
                this.stopWatchService.RecordTime("Begin Start Service Command");
                var timeOut = TimeSpan.FromMinutes(serviceStartTimeout);

                using (var controller = new ServiceController(ServiceName))
                {
                    if (controller.Status == ServiceControllerStatus.Stopped)
                    {
                        controller.Start();
                        controller.WaitForStatus(ServiceControllerStatus.Running, timeOut);
                    }
                }
            }
            catch (Exception e)
            {
                this.logger.Error(e);
            }

            return 0;
        }

        /// <summary>
        /// Clears stored data, removes the version stamp and then removes the firewall rules. An
        /// exception stops the remaining steps and propagates into the uninstall transaction.
        /// </summary>
        private void OnAfterUnInstallation(object sender, InstallEventArgs e)
        {
            this.stopWatchService.RecordTime("Begin OnAfterUnInstallation");
            this.logger.Info("After UnInstall");
            this.clearDataService.ClearAllData();
            this.migrationService.RemoveVersionStamp();
            this.defaultFirewallRulesService.RemoveRules();
            this.stopWatchService.RecordTime("End OnAfterUnInstallation");
        }

        /// <summary>
        /// Trace logging is enabled first, so every later step logs at full detail. An exception
        /// from any step skips the remaining ones and propagates to the TransactedInstaller, which
        /// rolls the installation back.
        /// </summary>
        private void OnAfterInstallation(object sender, InstallEventArgs e)
        {
            this.stopWatchService.RecordTime("Begin OnAfterInstallation");

            EnableTraceLogging();
            this.changePermissions.PerformChange();
            
            this.databaseBackup.BackupDatabase();
            this.legacyHaspInterfaceRegistryService.InstallRegistryKey();
            this.quantRegistryService.WriteQuantRegistryRedirect();
            SetEventLogSources();
            this.defaultFirewallRulesService.AddRules();
            this.globalServicesTimeoutService.WriteRegistryTimeoutValue();
            this.stopWatchService.RecordTime("End OnAfterInstallation");
        }

        /// <summary>
        /// Explicitly sets the currently configured log level to Trace. Useful for AfterInstall tasks to get a fine-
        /// grained view when deployed to client devices.
        /// </summary>
        private void EnableTraceLogging()
        {
            this.logger.Info("Elevating log level to Trace for post-installation tasks");

            // Expects the loaded NLog configuration to contain a rule named "adminServiceRule".
            var rule = NLog.LogManager.Configuration.FindRuleByName("adminServiceRule");
            // Enables every level from Trace up to Fatal on that rule.
            rule.EnableLoggingForLevels(LogLevel.Trace, LogLevel.Fatal);

            // Tell the service to refresh its log levels from config
            NLog.LogManager.ReconfigExistingLoggers();
        }

        /// <summary>
        /// Creates the server and security event sources, using configured names or their defaults.
        /// Each name is passed as both the source and the log argument.
        /// </summary>
        private void SetEventLogSources()
        {
            try
            {
                this.logger.Info("Adding Event Sources");
                string serverEventSource = this.configuration.GetSetting("ServerEventSource", "Wall Server");
                string securityEventSource = this.configuration.GetSetting("SecurityEventSource", "Wall Security Server");
                this.createEventSource.CreateEventSource(serverEventSource, serverEventSource);
                this.createEventSource.CreateEventSource(securityEventSource, securityEventSource);
            }
            catch (FailedToCreateEventLogException e)
            {
                this.logger.Error(e);
                // Rethrown so a failure to create an event source fails the whole transacted
                // install. Other exception types pass through without being logged here.
                throw;
            }
        }

        /// <summary>
        /// Builds a transaction whose only child is this installer, so running it runs the two
        /// child installers added by Initialise.
        /// </summary>
        private TransactedInstaller GetTransactedInstaller()
        {
            var transaction = new TransactedInstaller();

            var contextParameters = new List<string>()
                                        {
                                            $"/assemblypath={Assembly.GetExecutingAssembly().Location}",
                                            "/logToConsole=false",
                                            "/showCallStack"
                                        };

            var oemTag = this.brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            var programDataFolder = this.environmentWrapper.GetFolderPath(this.environmentWrapper.GetCommonApplicationData);

            // The installer log goes to the common application data folder, for tag "T" under
            // "T\logs\AdminServiceInstaller.log".
            var context = new InstallContext(this.fileSystem.Path.Combine(programDataFolder, oemTag, "logs", "AdminServiceInstaller.log"), contextParameters.ToArray());

            transaction.Context = context;
            transaction.Installers.Add(this);

            return transaction;
        }
    }
}
