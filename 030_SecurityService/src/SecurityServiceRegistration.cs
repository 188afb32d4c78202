/*
 * Signals the security service's presence to other processes through two named operating-system
 * objects keyed on the server identification GUID. At startup a mutex is created and requested as
 * initially owned; a failure there is logged rather than thrown, so startup carries on. Once the
 * server is running, a named manual-reset event is created and signalled so waiting processes can
 * see that it started.
 */
using System;
using System.Threading;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using SecurityInfrastructure;

namespace Security.Service
{
    public class SecurityServiceRegistration : ISecurityServiceRegistration
    {
        private readonly ISecurityServerIdentification securityServerIdentification;
        private readonly IEventLogger eventLog;
        private readonly IMutexWrapperFactory mutexFactory;
        private EventWaitHandle eventWaitHandle;
        private IMutexWrapper serviceInstanceMutex;

        public SecurityServiceRegistration(
            ISecurityServerIdentification securityServerIdentification,
            IEventLogger eventLog,
            IMutexWrapperFactory mutexFactory)
        {
            this.securityServerIdentification = securityServerIdentification;
            this.eventLog = eventLog;
            this.mutexFactory = mutexFactory;
        }

        private static readonly string MutexCreationFailure = "Failure to create Security Service Mutex";

        public void RegisterServiceStartup()
        {
            try
            {
                var serviceId = securityServerIdentification.Guid;
                // A null GUID falls back to an empty name. Keeping the wrapper in a field keeps it
                // reachable for as long as this object lives.
                serviceInstanceMutex = mutexFactory.Create(true, serviceId ?? "", out bool mutexCreated);
            }
            catch (Exception e)
            {
                // The message combines the fixed failure text, the exception message and the app
                // domain's friendly name, and is written to both the event log and native
                // diagnostics.
                var mutexCreationFailure = $"{MutexCreationFailure} {e.Message} [{AppDomain.CurrentDomain.FriendlyName}]";
                eventLog.InformationEvent(mutexCreationFailure);
                NativeDiagnostics.Log(mutexCreationFailure);
            }
        }

        public void FlagSecurityServerStarted()
        {
            var identificationId = securityServerIdentification.Guid;

            var eventHandle = $"SecurityServerStart-{identificationId}";

            // A manual-reset event stays signalled after Set until something resets it, so a
            // process that checks it later still sees the start. The field keeps the handle alive.
            eventWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, eventHandle);

            eventWaitHandle.Set();
        }
    }
}
