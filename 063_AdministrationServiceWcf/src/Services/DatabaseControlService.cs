/*
 * Starts and stops a Windows service whose name is the branding's application tag plus " Database
 * Service", and reports the state it ends in. Both public methods first confirm the service is
 * installed, then drive a ServiceController through at most two bounded waits. They finish with a
 * refresh, so the returned flag reflects the service's actual status rather than whether the calls
 * succeeded.
 */
namespace Administration.Service.Wcf.Services
{
    using System;
    using System.Linq;
    using System.ServiceProcess;
    using Administration.Service.Wcf.Interface.Interface;
    using Shared.Branding.Infrastructure;

    /// <summary>
    /// Service for starting and stopping the local DB service
    /// </summary>
    public class DatabaseControlService : IDatabaseControlService
    {
        /// <summary>
        /// Built once in the constructor. It is used both to find the service by display name and
        /// to open its ServiceController.
        /// </summary>
        private readonly string databaseServiceName;

        public DatabaseControlService(IBrandingBootstrapper brandingBootstrapper)
        {
            this.databaseServiceName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"] + " Database Service";
        }

        /// <summary>
        /// Starts the Database Service
        /// </summary>
        /// <returns>True if the DB service is running False if not</returns>
        public bool StartDatabaseService()
        {
            // An uninstalled service reports false without touching a ServiceController.
            if (this.ServiceIsInstalled() == false)
            {
                return false;
            }

            using (var serviceController =
                new ServiceController(this.databaseServiceName))
            {
                try
                {
                    // A stopped service is started and given up to 60 seconds to reach Running. If
                    // that wait times out, the exception skips the StartPending wait below, so the
                    // total wait stays near 60 seconds.
                    if (serviceController.Status == ServiceControllerStatus.Stopped)
                    {
                        serviceController.Start();
                        serviceController.WaitForStatus(ServiceControllerStatus.Running,
                            TimeSpan.FromSeconds(60));
                        // Refreshing here makes the StartPending check read the current status
                        // rather than a cached one.
                        serviceController.Refresh();
                    }

                    // This covers a service that was already starting when the method was called;
                    // a Running service skips both branches and returns true.
                    if (serviceController.Status == ServiceControllerStatus.StartPending)
                    {
                        serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                    }
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    // ignored - this is being used as a way to prevent hanging
                }

                // Only a timeout is caught. Other failures, such as an error from Start, propagate
                // to the caller.
                serviceController.Refresh();
                return serviceController.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// Stops the Database Service
        /// </summary>
        /// <returns>True if the DB service has stopped False if not</returns>
        public bool StopDatabaseService()
        {
            if (this.ServiceIsInstalled() == false)
            {
                return false;
            }

            using (var serviceController = new ServiceController(this.databaseServiceName))
            {
                try
                {
                    if (serviceController.Status == ServiceControllerStatus.Running)
                    {
                        serviceController.Stop();
                        serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                        serviceController.Refresh();
                    }

                    // A service that was already stopping gets its own 60-second wait. An already
                    // Stopped service falls straight through and returns true.
                    if (serviceController.Status == ServiceControllerStatus.StopPending)
                    {
                        serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                    }
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    // ignored - this is being used as a way to prevent hanging
                }

                serviceController.Refresh();
                return serviceController.Status == ServiceControllerStatus.Stopped;
            }
        }

        /// <summary>
        /// The check matches on DisplayName only, so a service whose internal name matches but
        /// whose display name differs counts as not installed.
        /// </summary>
        private bool ServiceIsInstalled() =>
            ServiceController.GetServices().Any(x => x.DisplayName == this.databaseServiceName);

    }
}
