/*
 * Watches the parent server process and ends this process when the parent exits. Initialise finds
 * the parent by a name built from the branded application tag, subscribes to its Exited event and
 * turns on event raising. Any failure to find or watch the parent surfaces as
 * ParentProcessNotFoundException. When the parent exits, the handler logs the event and calls
 * Environment.Exit(0) on the WPF UI thread.
 */
using System;
using Core.Infrastructure.Internals;
using Core.Utility.Exceptions;
using Core.Utility.Services;
using Diagnostics.Logging;
using Shared.Branding.Infrastructure;

namespace Security.Server.WorkerProcess.Services
{
    internal class ParentProcessShutdownService : IParentProcessShutdownService
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IProcessService processService;
        private readonly IWpfUiThreadService wpfUiThreadService;

        public ParentProcessShutdownService(IBrandingBootstrapper brandingBootstrapper,
                                            IProcessService processService,
                                            IWpfUiThreadService wpfUiThreadService)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.processService = processService;
            this.wpfUiThreadService = wpfUiThreadService;
        }

        public void Initialise()
        {
            // With an OEM tag of ABC, the expected parent name is "ABC Server".
            string parentProcessName = this.brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"] + " Server";

            var parentProcess = this.processService.GetProcessByName(parentProcessName);

            if (parentProcess == null)
            {
                throw new ParentProcessNotFoundException("No process with name " + parentProcessName + " was found");
            }

            parentProcess.Exited += this.ParentProcessOnExited;

            try
            {
                // Exited fires only once raising is enabled, and an InvalidOperationException here
                // is rethrown as the same not-found exception that callers already handle.
                parentProcess.EnableRaisingEvents = true;
            }
            catch (InvalidOperationException exception)
            {
                throw new ParentProcessNotFoundException(exception.Message);
            }
        }

        private void ParentProcessOnExited(object sender, EventArgs e)
        {
            NativeDiagnostics.Log("Parent Desktop Server process was terminated, shutting down");

            this.wpfUiThreadService.RunOnUiThread(() =>
            {
                Environment.Exit(0);
            });
        }
    }
}
