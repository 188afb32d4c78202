/*
 * Stands in for an audio session that may not exist yet, matched by process id or by session GUID.
 * Until a match arrives it forwards to NullAudioSession and records the name, volume and mute
 * values set on it. When the manager raises SessionCreated for a matching session, it switches to
 * that session and writes the recorded values to it. After the switch, property changes and expiry
 * are relayed from the real session.
 */
namespace Server.Provider.SQX.Audio.Sessions
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using NAudio.CoreAudioApi;
    using NAudio.CoreAudioApi.Interfaces;
    using NLog;
    using Provider.SQX.Audio.Services;
    using Provider.SQX.Audio.Sessions.Interface;
 
    internal class PotentialAudioSession : IAudioSession, INotifyPropertyChanged, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly IAudioSessionManager audioSessionManager;
        /// <summary>
        /// Values set before a real session attaches. Null means nothing was set.
        /// </summary>
        private string displayName;
        private bool? isMuted;
        private int? volume;
        private readonly Guid sessionId = Guid.Empty;
        private IAudioSession audioSession = NullAudioSession.Instance;
        /// <summary>
        /// True until HookAudioSession runs. Dispose uses it to decide whether there is a real
        /// session to release.
        /// </summary>
        private bool awaitingSessionCreated = true;
 
        public PotentialAudioSession(IAudioSessionManager audioSessionManager, int processId)
        {
            this.audioSessionManager = audioSessionManager;
            ProcessId = processId;
            audioSessionManager.SessionCreated += OnAudioSessionCreated;
        }
 
        public PotentialAudioSession(IAudioSessionManager audioSessionManager, Guid sessionId)
        {
            this.audioSessionManager = audioSessionManager;
            this.sessionId = sessionId;
            // A GUID-based instance has process id 0, so matching is decided by the identifier
            // test.
            ProcessId = 0;
            audioSessionManager.SessionCreated += OnAudioSessionCreated;
        }

        public event PropertyChangedEventHandler PropertyChanged;
 
        public event EventHandler SessionExpired;
 
        public string SessionIdentifier => audioSession.SessionIdentifier;

        public string DisplayName
        {
            get => audioSession.DisplayName;
 
            set
            {
                if (value == null)
                {
                    // Null is stored as an empty string. HookAudioSession treats empty as "nothing
                    // recorded" and keeps the real session's own name.
                    value = string.Empty;
                }
 
                displayName = value;
                audioSession.DisplayName = value;
            }
        }
 
        public int ProcessId { get; }

        public int ParentProcessId => 0;
 
        public AudioSessionState State => audioSession.State;
 
        public int Volume
        {
            get => audioSession.Volume;
 
            set
            {
                volume = value;
                audioSession.Volume = value;
            }
        }
 
        public bool IsMuted
        {
            get => audioSession.IsMuted;
 
            set
            {
                isMuted = value;
                audioSession.IsMuted = value;
            }
        }
 
        public void MarkAsExpired()
        {
            this.audioSession.MarkAsExpired();
        }
 
        private void HookAudioSession(IAudioSession newAudioSession)
        {
            // Unsubscribing stops a later matching session from replacing this one, so only the
            // first match attaches.
            audioSessionManager.SessionCreated -= OnAudioSessionCreated;
            awaitingSessionCreated = false;
            audioSession = newAudioSession;
            audioSession.PropertyChanged += OnSessionPropertyChanged;
            audioSession.SessionExpired += AudioSessionOnSessionExpired;
 
            // When nothing was recorded, the getters now read from the new session, so its current
            // value is written back unchanged.
            audioSession.DisplayName = string.IsNullOrEmpty(displayName) ? DisplayName : displayName;
            audioSession.IsMuted = isMuted ?? IsMuted;
            audioSession.Volume = volume ?? Volume;
 
            // The notifications tell listeners that the state and values now come from the real
            // session.
            OnPropertyChanged(nameof(State));
            OnPropertyChanged(nameof(IsMuted));
            OnPropertyChanged(nameof(Volume));
            Logger.Trace($"Potential Audio Session found real session for {audioSession.DisplayName}");
        }

        private void AudioSessionOnSessionExpired(object sender, EventArgs e)
        {
            audioSession.SessionExpired -= AudioSessionOnSessionExpired;
            // Forwards with the inner session as sender, not this instance, then detaches so the
            // event is relayed only once.
            SessionExpired?.Invoke(sender, e);
        }
 
        private void OnAudioSessionCreated(object sender, IAudioSession newAudioSession)
        {
            // A process-based instance attaches when the new session's process or parent process
            // id matches. A GUID-based one always falls through to the identifier test and
            // attaches only when the identifier contains the upper-cased GUID.
            if (sessionId != Guid.Empty
                || (newAudioSession.ProcessId != ProcessId
                && newAudioSession.ParentProcessId != ProcessId))
            {
                if (!newAudioSession.SessionIdentifier.Contains(sessionId.ToString().ToUpper()))
                {
                    return;
                }
            }

            HookAudioSession(newAudioSession);
        }
 
        private void OnSessionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }
 
        public void Dispose()
        {
            // While still waiting, there is only the manager subscription to release. The shared
            // null session is not disposed.
            if (awaitingSessionCreated)
            {
                audioSessionManager.SessionCreated -= OnAudioSessionCreated;
                return;
            }
 
            audioSession.PropertyChanged -= OnSessionPropertyChanged;
            audioSession.SessionExpired -= AudioSessionOnSessionExpired;
            audioSession.Dispose();
        }
 
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
