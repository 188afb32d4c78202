/*
 * Wraps one native stream handle and exposes its cropping, transport, audio, seek, resolution and
 * metadata settings by forwarding calls to the SqxManaged API with that handle. Most members first
 * check that the handle and the API are non-null, then rethrow ArgumentNullException and
 * SqxComponentException unchanged. The constructor gives the cache, jitter, audio-sync and PSK
 * helpers the same API and handle, so they act on the same native stream. Native notifications
 * arrive through ErrorCallBack, which turns three codes into specific events and raises every
 * other code through OnError. An initial seek is stored by SetInitialSeek and applied later by
 * PerformInitialSeek, and Dispose releases the handle and marks it invalid.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

using NLog;

using NativeAPIs.Shared;
using NativeAPIs.Shared.Sqx;

using Core.Utility;
using NativeAPIs.SQXEasy.Interfaces;
using NativeAPIs.ManagedSqx;
using NativeAPIs.ManagedSqx.Native.Delegates;
using NativeAPIs.ManagedSqx.Native.Enums;
using NativeAPIs.ManagedSqx.Seeking.Enums;
using NativeAPIs.ManagedSqx.Seeking.Structs;

namespace NativeAPIs.SQXEasy
{
    public class SqxStream : ISqxStream
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// startTime and rate hold the pending initial seek; their defaults (0 and 1.0) mean
        /// PerformInitialSeek sends nothing.
        /// </summary>
        private long startTime;
        private IntPtr windowHandle;
        private bool isAspectRatioLocked;
        private double rate = 1.0;
        /// <summary>
        /// Local copy of the persistence flag; it starts as true and is only changed after a native
        /// persistence call returns.
        /// </summary>
        private bool audioPersistent = true;
        /// <summary>
        /// Generated once per instance and written into log messages so callbacks from different
        /// streams can be told apart.
        /// </summary>
        public Guid SqxStreamId { get; } = Guid.NewGuid();

        /// <summary>
        /// The helpers are built from the handle passed here; assigning SqxHandle later does not
        /// rebuild them.
        /// </summary>
        internal SqxStream(SqxManaged sqxApi, SqxSafeHandle handle)
        {
            SqxApi = sqxApi;
            SqxHandle = handle;
            Cache = new SqxCache(sqxApi, handle);
            Jitter = new SqxJitter(sqxApi, handle);
            SourceSizeAvailableEventHasTriggered = false;
            AudioSyncMode = new SqxAudioSyncMode(sqxApi, handle);
            PSKEncryptionInfo = new SqxPSKEncryptionInfo(sqxApi, handle);
        }

        public Uri Address { get; set; }
        public Action<IWindowContentStream> SourceSizeAvailable { get; set; }
        public IntPtr WindowHandle
        {
            get => windowHandle;
            // The value is stored before it is passed to the native window call, and the getter
            // returns this stored value without asking the native side; no null guard is applied
            // here.
            set
            {
                windowHandle = value;
                SqxApi.SetWindow(SqxHandle, windowHandle);
            }
        }

        public event EventHandler<SqxErrorEventArgs> OnError;

        public ISqxCache Cache { get; }

        public ISqxJitter Jitter { get; }

        public bool IsAspectRatioLocked 
        {
            get => isAspectRatioLocked;
            // Kept only on the managed side and never sent to the native API; PropertyChanged
            // fires on every set, even when the value does not change.
            set
            {
                isAspectRatioLocked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only by ErrorCallBack on the video-info code, so code that attaches to
        /// SourceSizeAvailable late can tell that the size is already known.
        /// </summary>
        public bool SourceSizeAvailableEventHasTriggered { get; private set; }

        /// <summary>
        /// The null check comes first so IsClosed and IsInvalid are never read on a null handle.
        /// </summary>
        public bool IsSourceHandleValid => !ValueGuard.IsNull(SqxHandle) &&
                                           !SqxHandle.IsClosed &&
                                           !SqxHandle.IsInvalid;

        public bool IsCroppingSupported => true;

        internal SqxErrorCallback ErrorCallbackDelegate { get; set; }

        internal SqxManaged SqxApi { get; set; }

        public SqxSafeHandle SqxHandle { get; set; }

        public bool CroppingEnabled
        {
            get
            {
                // The guard names passed here become the parameter names in the
                // ArgumentNullException a caller sees; the catch blocks below rethrow both
                // exception types unchanged.
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    return SqxApi.IsCroppingEnabled(SqxHandle);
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
            set
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    SqxApi.EnableCropping(SqxHandle, value);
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
        }

        public Rectangle Cropping
        {
            get
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    return SqxApi.GetCropping(SqxHandle);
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
            set
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    SqxApi.SetCropping(SqxHandle, value);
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
        }

        public SqxNetworkTransport TransportProtocol
        {
            get
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    return SqxApi.GetNetworkTransportProtocol(SqxHandle);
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
            set
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    SqxApi.SetNetworkTransportProtocol(SqxHandle, value);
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
        }

        public Rectangle CroppingMinimum
        {
            // Read-only: it reports the smallest cropping rectangle the native side accepts, and
            // no setter exists.
            get
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    return SqxApi.GetCroppingMinimum(SqxHandle);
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
        }

        public bool IsAudioEnabled { get; private set; }

        public ISqxAudioSyncMode AudioSyncMode { get; }

        public ISqxPSKEncryptionInfo PSKEncryptionInfo { get; set; }

        public bool AudioPersistent
        {
            get => audioPersistent;
            // The field is updated only after SetAudioPersistence returns, so if the native call
            // throws, the getter still reports the previous value.
            set
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, nameof(SqxApi));
                try
                {
                    SqxApi.SetAudioPersistence(SqxHandle, value);
                    audioPersistent = value;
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
        }

        public int ProcessId
        {
            // Unlike the plain getters, failures here are traced to the log, including the native
            // error code, before they are rethrown.
            get
            {
                ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
                ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
                try
                {
                    return SqxApi.GetProcessId(SqxHandle);
                }
                catch (ArgumentNullException)
                {
                    Logger.Trace("SqxStream::ProcessId - Argument Null Exception");
                    throw;
                }
                catch (SqxComponentException ex)
                {
                    Logger.Trace($"SqxStream::{nameof(ProcessId)} - SqxEasy returned error: {ex.ErrorCode}");
                    throw;
                }
            }
        }

        public event EventHandler AudioAvailable;

        public event EventHandler AudioExists;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Calls the native API directly, without the null guards the other members use.
        /// </summary>
        public void Play()
        {
            SqxApi.Play(SqxHandle);
        }

        public int GetRenderRate()
        {
            ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
            ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
            try
            {
                return SqxApi.GetRenderRate(SqxHandle);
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

        public void DisableCropping()
        {
            ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
            ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
            try
            {
                SqxApi.EnableCropping(SqxHandle, false);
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
        /// If cropping is enabled, only the crop rectangle's size is returned and its offset is
        /// dropped: a crop of (10, 20, 640, 360) gives 640×360. Otherwise the full resolution from
        /// GetResolution is returned, which checks the guards again.
        /// </summary>
        public Size GetCroppedResolution()
        {
            ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
            ValueGuard.ThrowIfNull(SqxApi, "CaptureApi");
            try
            {
                if (SqxApi.IsCroppingEnabled(SqxHandle))
                {
                    Rectangle cropping = SqxApi.GetCropping(SqxHandle);
                    return new Size(cropping.Width, cropping.Height);
                }

                return GetResolution();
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

        public Size GetResolution()
        {
            ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
            ValueGuard.ThrowIfNull(SqxApi,  nameof(SqxApi));
            try
            {
                return SqxApi.GetResolution(SqxHandle);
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
        /// Only records the values; no native call is made until PerformInitialSeek.
        /// </summary>
        public void SetInitialSeek(double seekRate, long seekStartTime)
        {
            rate = seekRate;
            startTime = seekStartTime;
        }

        public void PerformInitialSeek()
        {
            // Rate is compared with a 0.0001 tolerance because it is a double: rate 1.00005 with
            // start 0 sends no seek, while rate 2.0 does. A negative start time that is not zero
            // also triggers Seek, but SetupSeekParams then sends only the rate.
            if (Math.Abs(rate - 1.0) > 0.0001 || startTime != 0L)
            {
                Seek(rate, startTime);
            }
        }

        /// <summary>
        /// Uses its arguments, which shadow the fields, so a direct call neither reads nor changes
        /// the stored initial seek. Only SqxComponentException is caught and rethrown; guard
        /// exceptions pass through on their own.
        /// </summary>
        public void Seek(double rate, long startTime)
        {
            ValueGuard.ThrowIfNull(SqxHandle, nameof(SqxHandle));
            ValueGuard.ThrowIfNull(SqxApi, nameof(SqxApi));
            try
            {
                var seekParams = SetupSeekParams(rate, startTime);
                SqxApi.SetSeek(SqxHandle, ref seekParams);
            }
            catch (SqxComponentException)
            {
                throw;
            }
        }

        public bool GetAudioSessionId(out Guid sessionId, out int processId)
        {
            // The out parameters are written before the guards run, so if a guard throws, the
            // caller's variables already hold Guid.Empty and 0.
            sessionId = Guid.Empty;
            processId = 0;
            ValueGuard.ThrowIfNull(SqxHandle, nameof(SqxHandle));
            ValueGuard.ThrowIfNull(SqxApi, nameof(SqxApi));
            try
            { 
                return SqxApi.GetAudioSessionId(SqxHandle, out sessionId, out processId);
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
        /// Volume is set to 100 before persistence is turned on, and both flags change only after
        /// both calls succeed. If the persistence call throws, the volume has already changed but
        /// audioPersistent and IsAudioEnabled keep their old values.
        /// </summary>
        public void PlayAudio()
        {
            ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
            ValueGuard.ThrowIfNull(SqxApi, nameof(SqxApi));
            try
            {
                SqxApi.SetAudioVolume(SqxHandle, 100);
                SqxApi.SetAudioPersistence(SqxHandle, true);
                audioPersistent = true;
                IsAudioEnabled = true;
            }
            catch (ArgumentNullException)
            {
                Logger.Trace("sqxStream::PlayAudio - Argument Null Exception");
                throw;
            }
            catch (SqxComponentException ex)
            {
                Logger.Trace($"sqxStream::{nameof(PlayAudio)} - SqxEasy returned error: {ex.ErrorCode}");
                throw;
            }
        }

        /// <summary>
        /// This is the reverse order of PlayAudio: persistence is turned off and recorded first,
        /// then the volume is set to 0. If the volume call throws, audioPersistent is already false
        /// while IsAudioEnabled stays true.
        /// </summary>
        public void StopAudio()
        {
            ValueGuard.ThrowIfNull(SqxHandle, "InputHandle");
            ValueGuard.ThrowIfNull(SqxApi, nameof(SqxApi));
            try
            {
                SqxApi.SetAudioPersistence(SqxHandle, false);
                audioPersistent = false;
                SqxApi.SetAudioVolume(SqxHandle, 0);
                IsAudioEnabled = false;
            }
            catch (ArgumentNullException)
            {
                Logger.Trace("sqxStream::StopAudio - Argument Null Exception");
                throw;
            }
            catch (SqxComponentException ex)
            {
                Logger.Trace($"sqxStream::{nameof(StopAudio)} - SqxEasy returned error: {ex.ErrorCode}");
                throw;
            }
        }

        /// <summary>
        /// Builds the native seek structure. The Rate flag is always set, and the StartTime flag
        /// only when startTime &gt;= 0. For example, (2.0, -1) gives Flags = Rate with StartTime
        /// left at 0, while (1.0, 5000) sets both flags and StartTime = 5000.
        /// </summary>
        private SqxSeekParam SetupSeekParams(double rate, long startTime)
        {
            var seekParams = new SqxSeekParam
            {
                Flags = 0u,
                Rate = 0,
                StartTime = 0
            };
            // Size records the marshalled byte size of the structure for the native side.
            seekParams.Size = (uint)Marshal.SizeOf(seekParams);
            seekParams.Flags = seekParams.Flags | (uint)SqxSeekParamFlags.Rate;
            seekParams.Rate = rate;
            if (startTime >= 0)
            {
                seekParams.Flags = seekParams.Flags | (uint)SqxSeekParamFlags.StartTime;
                seekParams.StartTime = startTime;
            }
            return seekParams;
        }

        /// <summary>
        /// Called with a native code. The video-info and two audio codes are delivered to their own
        /// listeners, and any other code is logged as a warning and raised through OnError. Each
        /// event is raised with this instance as the sender.
        /// </summary>
        public void ErrorCallBack(IntPtr sqxopencapturehandle, SqxErrorCode sqxerrorcode, IntPtr userdata)
        {
            switch (sqxerrorcode)
            {
                case SqxErrorCode.SqxVideoInfoAvailable:
                    Logger.Debug($"SqxStream SQXERROR_DECODED_FIRST_FRAME for {SqxStreamId} SourceSizeAvailable is null={SourceSizeAvailable == null}");
                    SourceSizeAvailable?.Invoke(this);
                    // The flag is set after the handler runs, so it still reads false inside the
                    // handler; it is set even when no handler is attached.
                    SourceSizeAvailableEventHasTriggered = true;
                    break;
                case SqxErrorCode.SqxAudioExists:
                    Logger.Debug($"SqxStream SQXERROR_AUDIO_EXISTS for {SqxStreamId}");
                    AudioExists?.Invoke(this, EventArgs.Empty);
                    break;
                case SqxErrorCode.SqxAudioAvailable:
                    Logger.Debug($"SqxStream SQXERROR_AUDIO_AVAILABLE for {SqxStreamId}");
                    AudioAvailable?.Invoke(this, EventArgs.Empty);
                    break;
                default:
                    Logger.Warn($"[{Address}]: An SQXError was thrown: {sqxerrorcode}");
                    OnError?.Invoke(this, new SqxErrorEventArgs(sqxerrorcode));
                    break;
            }
        }

        /// <summary>
        /// Forwards to the protected overload with true; that overload does the same work whatever
        /// the flag is.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Each group is queried in its own try block, so a failure while reading jitter limits
        /// does not stop the cache limits from being read. Because each group is built in one
        /// object initializer, a throw from any of its three getters leaves that whole group
        /// unassigned, and the SqxComponentException is swallowed.
        /// </summary>
        public SqxPropertiesMetaData GetPropertiesMetaData()
        {
            ValueGuard.ThrowIfNull(SqxHandle, nameof(SqxHandle));
            ValueGuard.ThrowIfNull(SqxApi, nameof(SqxApi));

            var propertiesMetadata = new SqxPropertiesMetaData();

            try
            {
                propertiesMetadata.Jitter = new PropertyMetaDataInt
                {
                    Default = SqxApi.GetJitterDefault(SqxHandle),
                    Maximum = SqxApi.GetJitterMaximum(SqxHandle),
                    Minimum = SqxApi.GetJitterMinimum(SqxHandle),
                };
            }
            catch (SqxComponentException)
            {
            }

            try
            {
                propertiesMetadata.Cache = new PropertyMetaDataInt
                {
                    Default = SqxApi.GetCachingDefault(SqxHandle),
                    Maximum = SqxApi.GetCachingMaximum(SqxHandle),
                    Minimum = SqxApi.GetCachingMinimum(SqxHandle),
                };
            }
            catch (SqxComponentException)
            {
            }

            return propertiesMetadata;
        }

        protected virtual void Dispose(bool disposing)
        {
            // ReferenceEquals avoids any equality operator overload. After SetHandleAsInvalid,
            // IsInvalid is true, so a second Dispose call skips the release.
            if (!ReferenceEquals(SqxHandle, null) && !SqxHandle.IsInvalid)
            {
                try
                {
                    SqxHandle.Dispose();
                    SqxHandle.SetHandleAsInvalid();
                }
                catch (Exception)
                {
                    // Any exception during release is swallowed; a debugger break is made only
                    // when a debugger is attached.
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so IsAspectRatioLocked raises the
        /// event without passing its name.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
