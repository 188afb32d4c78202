using NativeAPIs.ManagedSqx;
using NativeAPIs.ManagedSqx.Enums;

namespace NativeAPIs.SQXEasy
{
    /// <summary>
    /// Provides a way to access the audio synchronisation mode of a Sqx stream
    /// </summary>
    public class SqxAudioSyncMode : ISqxAudioSyncMode
    {
        /// <summary>
        /// Initializes a new instance of the SqxAudioSyncMode class.
        /// </summary>
        public SqxAudioSyncMode(SqxManaged sqxApi, SqxSafeHandle handle)
        {
            SqxApi = sqxApi;
            SqxHandle = handle;
        }

        /// <summary>
        /// Gets or sets the synchronisation mode of the currently opened stream.
        /// </summary>
        /// <exception cref="SqxComponentException"></exception>
        public SqxSyncMode Value
        {
            get => SqxApi.GetSyncMode(SqxHandle);
            set => SqxApi.SetSyncMode(SqxHandle, value);
        }

        internal SqxManaged SqxApi { get; set; }
        internal SqxSafeHandle SqxHandle { get; set; }
    }
}
