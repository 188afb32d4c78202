/*
 * Reads and writes four integer codec limits through a native API instance that this object loads
 * and releases itself. Initialise must be called exactly once before any property is used; a
 * second call throws AlreadyInitialisedException. Every property access checks the lifecycle state
 * first and throws NotInitialisedException before Initialise or after Dispose. All members take
 * the same lock, so a property access cannot overlap loading or releasing the API.
 */
using System;
using Core.Utility.Exceptions;
using NativeAPIs.ManagedSqx;
using NativeAPIs.SQXEasy.Interfaces;
using NLog;

namespace NativeAPIs.SQXEasy
{
    public class SqxCodecLimits : ISqxCodecLimits, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly object synchronisationObject = new object();
        private SqxManaged sqxApi;

        /// <summary>
        /// Together with isDisposed this gates every property access; both must be in the right
        /// state before the native API is touched.
        /// </summary>
        private bool isInitialised;
        private bool isDisposed;

        public int MaximumNetworkLimit
        {
            get
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    this.sqxApi.GetCodecLimitsMaxNetworkLimit(out var value);
                    return value;
                }
            }
            set
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    // The value is passed by reference, but it is the setter's own copy, so
                    // anything the native call writes back into it is discarded.
                    this.sqxApi.SetCodecLimitsMaxNetworkLimit(ref value);
                }
            }
        }

        public int MaximumDecodeLimit
        {
            get
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    this.sqxApi.GetCodecLimitsMaxDecodeLimit(out var value);
                    return value;
                }
            }
            set
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    this.sqxApi.SetCodecLimitsMaxDecodeLimit(ref value);
                }
            }
        }

        public int MaximumEncodeLimit
        {
            get
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    this.sqxApi.GetCodecLimitsMaxEncodeLimit(out var value);
                    return value;
                }
            }
            set
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    this.sqxApi.SetCodecLimitsMaxEncodeLimit(ref value);
                }
            }
        }

        public int DefaultScaleFactor
        {
            get
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    this.sqxApi.GetCodecLimitsDefaultScaleFactor(out var value);
                    return value;
                }
            }
            set
            {
                lock (this.synchronisationObject)
                {
                    this.ThrowExceptionIfNotInitialisedOrDisposed();
                    this.sqxApi.SetCodecLimitsDefaultScaleFactor(ref value);
                }
            }
        }

        public void Initialise()
        {
            lock (this.synchronisationObject)
            {
                if (this.isInitialised)
                {
                    // Throws even when the first Initialise has been followed by Dispose, so an
                    // instance cannot be reloaded.
                    throw new AlreadyInitialisedException();
                }

                this.LoadManagedApi();

                // Set only after a successful load; if Load throws, Initialise can be called
                // again.
                this.isInitialised = true;
            }
        }

        public void Dispose()
        {
            lock (this.synchronisationObject)
            {
                // Does nothing when the API was never loaded or has already been released.
                if (!this.isInitialised || this.isDisposed)
                {
                    return;
                }

                this.FreeManagedApi();

                // Not reached when FreeManagedApi rethrows, so a later Dispose call tries to
                // release again.
                this.isDisposed = true;
            }
        }

        private void LoadManagedApi()
        {
            this.sqxApi = new SqxManaged();
            try
            {
                this.sqxApi.Load();
            }
            catch (SqxComponentException error)
            {
                Logger.Error(error);
                throw;
            }
        }

        private void FreeManagedApi()
        {
            try
            {
                // The null check covers the case where Initialise's load threw before assigning
                // sqxApi.
                this.sqxApi?.Dispose();
            }
            catch (SqxComponentException error)
            {
                Logger.Error(error);
                throw;
            }
        }

        private void ThrowExceptionIfNotInitialisedOrDisposed()
        {
            if (!this.isInitialised || this.isDisposed)
            {
                // The same exception is used for both the not-yet-loaded and the already-released
                // states.
                throw new NotInitialisedException();
            }
        }
    }
}
