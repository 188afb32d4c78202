using System;
using System.Threading;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.Core.Interface.Services;

namespace Server.Core.Services
{
    internal sealed class SingleInstanceMutexService : ISingleInstanceMutexService
    {
        private readonly IMutexWrapperFactory mutexWrapperFactory;
        private readonly IServerIdentityService serverIdentityService;

        private IMutexWrapper wallServerMutex;
        private bool mutexClaimed = false;

        public SingleInstanceMutexService(
            IMutexWrapperFactory mutexWrapperFactory,
            IServerIdentityService serverIdentityService)
        {
            this.mutexWrapperFactory = mutexWrapperFactory;
            this.serverIdentityService = serverIdentityService;
        }

        public void VerifySingleInstance()
        {
            var wallId = this.serverIdentityService.ServerIdentity.WallId.ToString();
            var serverKeyName = $@"Global\WallId_{wallId}";

            try
            {
                // Deliberately create as owned so we register for abandonment
                this.wallServerMutex = this.mutexWrapperFactory.Create(true, serverKeyName, out bool wasMutexCreated);
                this.mutexClaimed = wasMutexCreated || this.wallServerMutex.WaitOne(0);
            }
            catch (AbandonedMutexException)
            {
                // If a Process has an abandoned Mutex, the only way to make a healthy one is to take over
                //   the Mutex, as it this case it is abandoned and we are claiming it as our own.
                // As it says in the class documentation: When the Mutex object owns the Mutex and
                //   that object inherits System.Threading.Mutex and terminates without calling ReleaseMutex,
                //   a System.Threading.AbandonedMutexException is thrown when System.Threading.WaitHandle.WaitOne
                //   is called by another Mutex object
                this.mutexClaimed = true;
            }
            catch (Exception e)
            {
                NativeDiagnostics.Exception(e, "VerifySingleInstance");
                this.mutexClaimed = false;
            }

            if (!this.mutexClaimed)
            {
                throw new AbortApplicationStartupException($"Wall Server with Wall ID {wallId} is already running");
            }
        }

        public void ReleaseMutex()
        {

            if (!this.mutexClaimed)
            {
                return;
            }

            NativeDiagnostics.Log($"Releasing server mutex {this.wallServerMutex}");
            try
            {
                this.wallServerMutex?.ReleaseMutex();
            }
            catch (Exception e)
            {
                NativeDiagnostics.Exception(e, "ReleaseMutex");
                NativeDiagnostics.Log("Failed to release server mutex");
            }
        }
    }
}
