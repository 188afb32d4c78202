using System;
using Core.Utility;
using NativeAPIs.ManagedSqx;
using NativeAPIs.ManagedSqx.Native;
using NativeAPIs.ManagedSqx.Native.Delegates;
using NativeAPIs.SQXEasy.Interfaces;

namespace NativeAPIs.SQXEasy
{
    /// <summary>
    /// Provides a way to open Sqx Streams
    /// </summary>
    public class SqxFactory
    {
        public SqxFactory(SqxManaged sqxApi)
        {
            ValueGuard.ThrowIfNull(sqxApi, nameof(sqxApi));
            this.SqxApi = sqxApi;
        }

        internal SqxManaged SqxApi { get; set; }

        /// <summary>
        /// Open an Internet Stream
        /// </summary>
        /// <param name="streamUri"></param>
        /// <param name="deviceType">Specifying the kind of rendering in use</param>
        /// <param name="encrypted">Specifying if a PSK encryption should be used</param>
        /// <returns>An implementation of the ISqxStream interface</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="SqxComponentException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public SqxStream OpenStream(Uri streamUri, SqxDeviceType deviceType, bool encrypted)
        {
            ValueGuard.ThrowIfNull(streamUri, nameof(streamUri));
            var handle = ValueGuard.ThrowIfNull(this.SqxApi, $"{nameof(this.SqxApi)}").OpenStream(streamUri, deviceType, encrypted);
            var sqxStream = new SqxStream(this.SqxApi, handle);
            sqxStream.ErrorCallbackDelegate = sqxStream.ErrorCallBack;
            sqxStream.AudioPersistent = false;
            try
            {
                ValueGuard.ThrowIfNull(this.SqxApi, $"{nameof(this.SqxApi)}").SetErrorCallback(sqxStream.SqxHandle, sqxStream.ErrorCallbackDelegate);
            }
            catch (ArgumentNullException e)
            {
                throw new ArgumentNullException(nameof(SqxFactory) + "::Open", e);
            }

            return sqxStream;
        }
    }
}
