/*
 * Wraps one native audio session control and exposes its id, name, process, volume and mute state.
 * Each native access goes through PerformCOMSafeOperation, so COM failures are logged and turned
 * into fallback values instead of being thrown. The class registers itself as the native event
 * client: volume, name and channel changes become PropertyChanged notifications, and a state
 * change to expired or a disconnect raises SessionExpired. Once the state field holds Expired, the
 * getters stop touching the native object and return their defaults.
 */
namespace Server.Provider.SQX.Audio.Sessions
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Args;
    using Diagnostics.Logging;
    using NAudio.CoreAudioApi;
    using NAudio.CoreAudioApi.Interfaces;
    using NLog;
    using Provider.SQX.Audio.Native;
    using Provider.SQX.Audio.Sessions.Interface;
 
    internal class AudioSession : IAudioSession, INotifyPropertyChanged, IDisposable, IAudioSessionEventsHandler
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly AudioSessionControl sessionControl;
        private bool isDisposed;
        /// <summary>
        /// Caches the identifier. An empty value means it has not been read yet, so the getter
        /// tries the native call again.
        /// </summary>
        private string sessionIdentifier = string.Empty;
        private AudioSessionState state;
 
        internal AudioSession(AudioSessionControl sessionControl)
        {
            this.sessionControl = sessionControl;
            this.sessionControl.RegisterEventClient(this);
 
            try
            {
                // The parent process id is looked up once at construction. Lookup errors, or no
                // parent found, leave it at 0.
                ParentProcessId = ParentProcessUtilities.GetParentProcess(ProcessId)?.Id ?? 0;
            }
            catch (Exception e) when (e is Win32Exception || e is ArgumentException || e is InvalidOperationException)
            {
                ParentProcessId = 0;
            }
        }
 
        public event PropertyChangedEventHandler PropertyChanged;
 
        public event EventHandler SessionExpired;
 
        public string SessionIdentifier
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.sessionIdentifier))
                {
                    return this.sessionIdentifier;
                }
 
                // If the session is expired or the COM call fails, the cache stays empty and the
                // next read retries.
                this.sessionIdentifier = string.Empty;
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        return;
                    }
 
                    this.sessionIdentifier = this.sessionControl.GetSessionInstanceIdentifier;
                });
 
                return this.sessionIdentifier;
            }
        }
 
        public string DisplayName
        {
            get
            {
                string displayName = string.Empty;
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        return;
                    }
 
                    displayName = this.sessionControl.DisplayName;
                });
 
                return displayName;
            }
 
            set
            {
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        return;
                    }
 
                    this.sessionControl.DisplayName = value;
                });
            }
        }
 
        public int ProcessId
        {
            get
            {
                // Returns 0 when the session is expired or the native read fails.
                int processId = 0;
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        return;
                    }
 
                    processId = (int)this.sessionControl.GetProcessID;
                });
 
                return processId;
            }
        }
 
        public int ParentProcessId { get; }

        public AudioSessionState State => this.TryGetAudioState();
 
        public int Volume
        {
            get
            {
                int volume = 0;
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        volume = 0;
                        return;
                    }
 
                    // The native volume is a 0..1 float scaled to a 0..100 integer and truncated,
                    // so 0.755 becomes 75.
                    volume = (int)(this.sessionControl.SimpleAudioVolume.Volume * 100f);
                });
 
                return volume;
            }
 
            set
            {
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        return;
                    }
 
                    // The reverse mapping: 40 becomes 0.4. Values are passed on without range
                    // checks.
                    this.sessionControl.SimpleAudioVolume.Volume = (float)value / 100f;
                });
            }
        }

        public bool IsMuted
        {
            get
            {
                // Reports muted when the real state cannot be read.
                bool isMuted = true;
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        isMuted = true;
                        return;
                    }
 
                    isMuted = this.sessionControl.SimpleAudioVolume.Mute;
                });
 
                return isMuted;
            }
 
            set
            {
                this.PerformCOMSafeOperation(() =>
                {
                    if (State == AudioSessionState.AudioSessionStateExpired)
                    {
                        return;
                    }

                    this.sessionControl.SimpleAudioVolume.Mute = value;
                });
            }
        }
 
        public void OnVolumeChanged(float volume, bool isMuted)
        {
            // These event args carry the new values. The volume is scaled the same way as the
            // getter, so 0.5 arrives as 50.
            this.PropertyChanged?.Invoke(
                this,
                new VolumePropertyChangedEventArgs(nameof(this.Volume), (int)(volume * 100)));
 
            this.PropertyChanged?.Invoke(
                this,
                new IsMutedPropertyChangedEventArgs(nameof(this.IsMuted), isMuted));
        }
 
        public void OnDisplayNameChanged(string displayName)
        {
            this.OnPropertyChanged(nameof(this.DisplayName));
        }
 
        public void OnIconPathChanged(string iconPath)
        {
        }
 
        public void OnChannelVolumeChanged(
            uint channelCount,
            IntPtr newVolumes,
            uint channelIndex)
        {
            // Only the property names are announced here. Listeners re-read the values through the
            // getters.
            this.OnPropertyChanged(nameof(this.Volume));
            this.OnPropertyChanged(nameof(this.IsMuted));
        }
 
        public void OnGroupingParamChanged(ref Guid groupingId)
        {
        }
 
        public void OnStateChanged(AudioSessionState newState)
        {
            // The cached state is updated first, so the getters already see Expired when
            // SessionExpired handlers run.
            this.state = newState;
            this.OnPropertyChanged(nameof(State));
 
            if (this.state == AudioSessionState.AudioSessionStateExpired)
            {
                this.SessionExpired?.Invoke(this, EventArgs.Empty);
            }
        }
 
        public void OnSessionDisconnected(AudioSessionDisconnectReason disconnectReason)
        {
            // A disconnect is treated as expiry even though the native state was not queried.
            this.state = AudioSessionState.AudioSessionStateExpired;
            this.SessionExpired?.Invoke(this, EventArgs.Empty);
        }
 
        public void MarkAsExpired()
        {
            this.state = AudioSessionState.AudioSessionStateExpired;
            SessionExpired?.Invoke(this, EventArgs.Empty);
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
 
        private AudioSessionState TryGetAudioState()
        {
            // Expired is sticky. Once cached, the native object is not queried again.
            if (this.state == AudioSessionState.AudioSessionStateExpired)
            {
                return AudioSessionState.AudioSessionStateExpired;
            }
 
            // A failed native read leaves the default of Expired, and the assignment below caches
            // it. So one COM error permanently marks the session expired.
            AudioSessionState newState = AudioSessionState.AudioSessionStateExpired;
            this.PerformCOMSafeOperation(() =>
            {
                newState = this.sessionControl.State;
            });

            return this.state = newState;
        }
 
        /// <summary>
        /// Only COM errors are caught and logged. Any other exception reaches the caller.
        /// </summary>
        private void PerformCOMSafeOperation(Action operation)
        {
            try
            {
                operation();
            }
            catch (Exception e) when (e is COMException || e is InvalidComObjectException)
            {
                Logger.Error(e, $"Failed to perform operation on an audio session with ID '{this.sessionIdentifier}'.");
            }
        }
 
        public void Dispose()
        {
            if (this.isDisposed)
            {
                return;
            }
 
            // Reading State here may query the native object, and may cache Expired if that query
            // fails.
            bool isExpired = this.State == AudioSessionState.AudioSessionStateExpired;
            if (isExpired)
            {
                Logger.Warn($"Disposing expired audio session with ID '{this.sessionIdentifier}', State: {this.state}");
            }

            this.isDisposed = true;
            // Listeners are told about the end only if expiry was not already seen, so an expired
            // session does not raise SessionExpired a second time.
            if (!isExpired)
            {
                this.SessionExpired?.Invoke(this, EventArgs.Empty);
            }
            // Unregistering comes before Dispose so no native callbacks arrive at a disposed
            // wrapper. Any failure is logged and not rethrown.
            try
            {
                this.sessionControl.UnRegisterEventClient(this);
                this.sessionControl.Dispose();
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Exception was thrown whilst attempting to dispose of an audio session with ID '{this.sessionIdentifier}'.");
            }
        }
    }
}
