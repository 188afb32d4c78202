using Core.Utility;
using NativeAPIs.ManagedSqx;
using NativeAPIs.SQXEasy.Interfaces;
using NativeAPIs.Shared;

namespace NativeAPIs.SQXEasy
{
    /// <summary>
    /// Provides a way to access functionalities of the Sqx Cache
    /// </summary>
    public class SqxCache : ISqxCache, ISdkProperty<int>
    {
        /// <summary>
        /// Initializes a new instance of the SqxCache class.
        /// </summary>
        public SqxCache(SqxManaged sqxApi, SqxSafeHandle handle)
        {
            SqxApi = sqxApi;
            SqxHandle = handle;
        }

        /// <summary>
        /// Gets the the Target Buffering level in milliseconds of the currently opened stream.
        /// Sets the desired user's Target Buffering level in milliseconds to a different value. This value influences the underflow
        /// diagnostics and the reporting of the Buffering Statistic. 
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Value
        {
            get => SqxApi.GetCaching(SqxHandle);
            set => SqxApi.SetCaching(SqxHandle, value);
        }

        /// <summary>
        /// Gets the Default Target Buffering level in milliseconds of the currently opened stream.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Default => SqxApi.GetCachingDefault(SqxHandle);

        /// <summary>
        /// Gets the Maximum Target Buffering level in milliseconds of the currently opened stream.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Maximum => SqxApi.GetCachingMaximum(SqxHandle);

        /// <summary>
        /// Gets the Minimum Target Buffering level in milliseconds of the currently opened stream.
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public int Minimum => SqxApi.GetCachingMinimum(SqxHandle);

        internal SqxManaged SqxApi { get; set; }
        internal SqxSafeHandle SqxHandle { get; set; }
    }
}
