using System;
using Core.Utility;
using NativeAPIs.ManagedSqx;
using NativeAPIs.ManagedSqx.Native;
using NativeAPIs.SQXEasy.Interfaces;
using NativeAPIs.Shared;

namespace NativeAPIs.SQXEasy
{
    /// <summary>
    /// Provides a simpler interface to the Sqx library and provides a managed implementation of the Sqx Renderer
    /// </summary>
    public class SqxRenderer : RenderBase<SqxFactory, SqxManaged, ISqxStream, System.Uri>, ISqxRenderer, IDisposable
    {
        private bool isDisposed;
        public SqxDeviceType DeviceType
        {
            get
            {
                try
                {
                    return this.Api.GetDeviceTypes();
                }
                catch (SqxComponentException)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Method to initialize all references
        /// </summary>
        /// <exception cref="SqxComponentException"></exception>
        /// <exception cref="DllNotFoundException"></exception>
        public void Initialize()
        {
            this.Api = new SqxManaged();
            try
            {
                this.Api.Load();
            }
            catch (SqxComponentException)
            {
                throw;
            }
            catch (DllNotFoundException)
            {
                throw;
            }
            this.Factory = new SqxFactory(this.Api);
        }

        /// <summary>
        /// Open an Internet Stream
        /// </summary>
        /// <param name="streamUri">Uri to open the stream from</param>
        /// <returns>An implementation of the ISqxStream interface</returns>
        /// <exception cref="SqxComponentException"></exception>
        public override ISqxStream Open(System.Uri streamUri)
        {
            return this.Open(streamUri, true);
        }

        /// <summary>
        /// Open and/or Play an Internet Stream
        /// Note that this method cannot be used to open encrypted streams using a PSK, see alternative Open method
        /// </summary>
        /// <param name="streamUri">Uri to open the stream from</param>
        /// <param name="play">Should the stream start playing when opened</param>
        /// <returns>An implementation of the ISqxStream interface</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="SqxComponentException"></exception>
        public ISqxStream Open(System.Uri streamUri, bool play)
        {
            ValueGuard.ThrowIfNull(streamUri, nameof(streamUri));
            try
            {
                var sqxStream = ValueGuard.ThrowIfNull(this.Factory, $"{nameof(this.Factory)}").OpenStream(streamUri, unchecked((SqxDeviceType)(-1)), false);
                if (play && sqxStream != null)
                {
                    sqxStream.Play();
                }
                return sqxStream;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (SqxComponentException)
            {
                throw;
            }
        }

        /// <summary>
        /// Play an Internet Stream
        /// </summary>
        /// <param name="stream">stream to play</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="SqxComponentException"></exception>
        public void Play(ISqxStream stream)
        {
            ValueGuard.ThrowIfNull(stream, nameof(stream));
            try
            {
                stream?.Play();
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (SqxComponentException)
            {
                throw;
            }
        }

        /// <summary>
        /// Open and/or Play an Internet Stream with a specified render device
        /// </summary>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="SqxComponentException"></exception>
        public ISqxStream Open(System.Uri streamUri, SqxDeviceType deviceType, bool play, bool encrypted)
        {
            ValueGuard.ThrowIfNull(streamUri, nameof(streamUri));
            try
            {
                var sqxStream = ValueGuard.ThrowIfNull(this.Factory, $"{nameof(this.Factory)}").OpenStream(streamUri, deviceType, encrypted);
                if (play && sqxStream != null)
                {
                    sqxStream.Play();
                }
                return sqxStream;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (SqxComponentException)
            {
                throw;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes of all unmanaged resource
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Disposes of managed resource if true is passed
        /// </summary>
        /// <param name="disposing">Disposing parameter</param>
        private void Dispose(bool disposing)
        {
            if (disposing && !this.isDisposed)
            {
                try
                {
                    this.Api.Dispose();
                }
                catch (SqxComponentException)
                {
                }
                catch (DllNotFoundException)
                {
                }
            }

            this.isDisposed = true;
        }

        #endregion
    }
}
