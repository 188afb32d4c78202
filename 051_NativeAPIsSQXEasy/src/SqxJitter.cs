using Core.Utility;
using NativeAPIs.ManagedSqx;
using NativeAPIs.SQXEasy.Interfaces;
using NativeAPIs.Shared;

namespace NativeAPIs.SQXEasy
{
    /// <summary>
    /// Provides a way to access functionalities of the Sqx Jitter
    /// </summary>
    public class SqxJitter : ISqxJitter, ISdkProperty<int>
    {
        /// <summary>
        /// Initializes a new instance of the SqxJitter class.
        /// </summary>
        public SqxJitter(SqxManaged sqxApi, SqxSafeHandle handle)
        {
            SqxApi = sqxApi;
            SqxHandle = handle;
        }

        /// <summary>
        /// Gets the the Jitter value in the currently opened stream.
        /// Sets the Jitter value to a different value. This value is in milliseconds and
        /// is used to account for variations in the delay time in the underflow handling.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Value
        {
            get => SqxApi.GetJitter(SqxHandle);
            set => SqxApi.SetJitter(SqxHandle, value);
        }

        /// <summary>
        /// Gets the Default the Jitter value in the currently opened stream.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Default => SqxApi.GetJitterDefault(SqxHandle);

        /// <summary>
        /// Gets the Maximum the Jitter in the currently opened stream.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Maximum => SqxApi.GetJitterMaximum(SqxHandle);

        /// <summary>
        /// Gets the Minimum the Jitter in the currently opened stream.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Minimum => SqxApi.GetJitterMinimum(SqxHandle);

        internal SqxManaged SqxApi { get; set; }
        internal SqxSafeHandle SqxHandle { get; set; }
    }
}
