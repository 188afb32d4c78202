/*
 * Answers whether the native library reports any encode capability. The native API is loaded
 * lazily, under a lock, on the first IsStreamingSupported call, and each later call queries the
 * system capabilities again and logs them. Dispose releases the API only if it was loaded and has
 * not already been released.
 */
using System;
using NativeAPIs.ManagedSqx;
using NLog;
using Shared.Native.Services.Interfaces;

namespace NativeAPIs.SQXEasy
{
    public class SqxCapabilitiesService : ISqxCapabilitiesService, IDisposable
    {
        private readonly object synchronisationObject = new object();
        private SqxManaged managedSqxApi;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private bool isDisposed;
        /// <summary>
        /// Set only after Load succeeds, so a failed load is attempted again on the next call.
        /// </summary>
        private bool initialised;

        public bool IsStreamingSupported()
        {
            lock (this.synchronisationObject)
            {
                if (!this.initialised)
                {
                    this.Initialise();
                }
                this.managedSqxApi.GetSystemCapabilities(out _, out _, out var encodeCapabilities);
                Logger.Info($"Sqx encode capabilities = {encodeCapabilities}");
                // Only the encode capability decides the answer; the other two outputs are
                // discarded.
                return encodeCapabilities != 0;
            }
        }

        public void Dispose()
        {
            lock (this.synchronisationObject)
            {
                if (!this.initialised || this.isDisposed)
                {
                    return;
                }

                this.FreeManagedApi();

                this.isDisposed = true;
            }
        }

        private void Initialise()
        {
            Logger.Info("Initialising");
            try
            {
                this.LoadManagedApi();
                this.initialised = true;
            }
            catch (SqxComponentException e)
            {
                Logger.Error(e);
                throw;
            }
        }

        private void LoadManagedApi()
        {
            this.managedSqxApi = new SqxManaged();
            this.managedSqxApi.Load();
        }

        private void FreeManagedApi()
        {
            try
            {
                // Errors while releasing are logged and swallowed, so Dispose still marks the
                // instance as disposed.
                this.managedSqxApi.Dispose();
            }
            catch (SqxComponentException e)
            {
                Logger.Error(e);
            }
        }
    }
}
