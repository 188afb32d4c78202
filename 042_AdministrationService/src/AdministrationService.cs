/*
 * Runs as the Windows service that hosts the administration work: its service start launches the
 * WCF endpoint and then starts database backup maintenance, blocking until both calls return. Any
 * failure during start is logged and surfaces as a CriticalServiceFailureException, which fails
 * the start. Stop only logs and defers to ServiceBase. The stopwatch service records timing points
 * around each start step.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Administration.Service.Domain.Exceptions;
using Administration.Service.Wcf.Interface.Interface;
using NLog;

namespace Administration.Service
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.ServiceProcess;

    public class AdministrationService : ServiceBase
    {
        private readonly Administration.Service.Services.IDatabaseBackupMaintenanceService databaseBackupMaintenanceService;

        private readonly ILogger logger = LogManager.GetCurrentClassLogger();

        private readonly IStopWatchService stopWatchService;

        private readonly IWallControlAdministrationServiceController wcfServiceController;

        private IContainer components;

        private ServiceController AdministrationServiceController;

        /// <summary>
        /// All three dependencies are assigned before InitializeComponent runs, so the designer
        /// setup can never observe unset fields.
        /// </summary>
        public AdministrationService(
            IWallControlAdministrationServiceController wcfServiceController,
            Administration.Service.Services.IDatabaseBackupMaintenanceService databaseBackupMaintenanceService,
            IStopWatchService stopWatchService)
        {
            this.wcfServiceController = wcfServiceController;
            this.databaseBackupMaintenanceService = databaseBackupMaintenanceService;
            this.stopWatchService = stopWatchService;

            this.InitializeComponent();
        }

        /// <summary>
        /// Also reached through OnStart. It returns only after the WCF service has launched and
        /// database maintenance has started, in that order.
        /// </summary>
        public void Start()
        {
            this.stopWatchService.RecordTime("Begin Start");
            this.logger.Info("Starting administration service...");
            try
            {
                // The work runs on a pool thread, but GetAwaiter().GetResult() blocks until it
                // finishes. It also rethrows the original exception rather than an
                // AggregateException, so the catch blocks below see the real exception type.
                Task.Run(
                    () =>
                        {
                            this.stopWatchService.RecordTime("Launch Wcf Service");
                            this.wcfServiceController.LaunchService();

                            this.stopWatchService.RecordTime("Database Maintenance");
                            this.databaseBackupMaintenanceService.Start();
                        }).GetAwaiter().GetResult();

                this.logger.Info("Service Start / Initialisation complete");
                this.stopWatchService.RecordTime("End Start");
            }
            catch (CriticalServiceFailureException e)
            {
                this.logger.Error(e.Message);
                // Rethrown unchanged so an already critical failure is not wrapped a second time.
                throw;
            }
            catch (Exception e)
            {
                this.logger.Error(e.Message);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                // Every other failure is wrapped, so callers only ever see
                // CriticalServiceFailureException from a failed start.
                throw new CriticalServiceFailureException("Failed to start service", e);
            }
        }

        protected override void OnStop()
        {
            this.logger.Info("Service Stopped");
            base.OnStop();
        }

        protected override void OnStart(string[] args)
        {
            // An exception escaping OnStart makes ServiceBase report the start as failed to the
            // service control manager.
            this.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is only disposed when it was created and disposal was
            // explicit rather than from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // Naming the controller asks the service manager, which Mono lacks; the controller is not used.
            this.AdministrationServiceController = new ServiceController();

            this.ServiceName = "Service1";
        }
    }
}
