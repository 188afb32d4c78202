/*
 * Ties this server's lifetime to its parent process and to a shutdown signal from the internal
 * SignalR hub. Initialise finds the parent by name and subscribes to its Exited event; either that
 * exit or a hub signal calls PerformShutdownAsync. A missing parent becomes
 * AbortApplicationStartupException. The hub handler is attached in the constructor, so it works
 * even before Initialise runs.
 */
using System.Threading.Tasks;
using Core.Utility.Abstractions;
using Core.Utility.Exceptions;
using Core.Utility.Services;
using Diagnostics.Logging;
using Server.Core.Interface.Services;
using Server.ServiceReference.Services;
using Shared.Branding.Infrastructure;
using System;

namespace Server.Core.Services
{
    class ShutdownEventService : IShutdownEventService
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IProcessService processService;
        private readonly IShutdownService shutdownService;

        private IProcessAbstraction desktopServerProcess;

        public ShutdownEventService(IBrandingBootstrapper brandingBootstrapper, IInternalSignalRHubService internalSignalRHubService, IProcessService processService, IShutdownService shutdownService)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.processService = processService;
            this.shutdownService = shutdownService;

            // The async lambda on a void-returning event means the hub does not wait for shutdown
            // to finish.
            internalSignalRHubService.InitiateShutdownReceived += async (s, e) => await this.OnInitiateShutdownReceived(s, e);
        }

        public void Initialise()
        {
            try
            {
                // With an application tag of "Wall", the parent searched for is "Wall Server".
                var processName = this.brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"] + " Server";
                this.desktopServerProcess = this.processService.GetProcessByName(processName);
                if (this.desktopServerProcess == null)
                {
                    // Caught below and rethrown as AbortApplicationStartupException, after
                    // breaking into the debugger if one is attached.
                    throw new ParentProcessNotFoundException("No process with name " + processName + " was found");
                }

                this.SubscribeToParentProcessExitedEvent();
            }
            catch (ParentProcessNotFoundException exc)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                throw new AbortApplicationStartupException("Desktop Server process not found", exc);
            }
        }

        private void SubscribeToParentProcessExitedEvent()
        {
            // The handler is attached before raising is enabled, so an exit signalled as soon as
            // raising is turned on still reaches it.
            this.desktopServerProcess.Exited += async (s, e) => await this.ParentProcessOnExited(s, e);

            try
            {
                // Exited is raised only while EnableRaisingEvents is true.
                this.desktopServerProcess.EnableRaisingEvents = true;
            }
            catch (System.InvalidOperationException exc)
            {
                // Mapped so that Initialise reports this failure the same way as a process that
                // was not found.
                throw new ParentProcessNotFoundException(exc.Message);
            }
        }

        private async Task ParentProcessOnExited(object sender, EventArgs e)
        {
            NativeDiagnostics.Log("Parent Desktop Server process was terminated, shutting down");

            await this.shutdownService.PerformShutdownAsync();
        }

        private async Task OnInitiateShutdownReceived(object sender, EventArgs e)
        {
            try
            {
                NativeDiagnostics.Log("Received shutdown event signal, shutting down");
                if (this.desktopServerProcess != null)
                {
                    // Turning off Exited first keeps the parent's exit during shutdown from
                    // starting a second run, which PerformShutdownAsync would also ignore once a
                    // shutdown is in progress.
                    this.desktopServerProcess.EnableRaisingEvents = false;
                }

                await this.shutdownService.PerformShutdownAsync();

            }
            catch (System.Threading.ThreadAbortException)
            {
                // Swallow exception as this is an expected exception
                // See IShutdownService.PerformShutdown for details
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                // Swallowing exception as this is called as part of awaiting PerformShutdownAsync and always comes through on successful exit
            }
        }
    }
}
