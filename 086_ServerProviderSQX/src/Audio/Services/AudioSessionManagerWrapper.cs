/*
 * Keeps a list of wrapped sessions from the default audio device's native session manager and
 * answers lookups by process id or session GUID. Initialize loads the list once. The native
 * manager's creation event adds new sessions, and each session's expiry event removes it. A lookup
 * with no match returns a placeholder session that waits for SessionCreated, so callers can hold
 * it before the real session exists. The list is guarded by the shared lock. Native objects are
 * fetched, refreshed and disposed through blocking calls on the WPF UI thread.
 */
namespace Server.Provider.SQX.Audio.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using global::Core.Infrastructure.Internals;
    using NAudio.CoreAudioApi;
    using NAudio.CoreAudioApi.Interfaces;
    using NLog;
    using Provider.SQX.Audio.Devices;
    using Provider.SQX.Audio.Native;
    using Provider.SQX.Audio.Sessions;
    using Provider.SQX.Audio.Sessions.Interface;
 
    public class AudioSessionManagerWrapper : IAudioSessionManager, IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly IWpfUiThreadService threadService;
        private readonly IReaderWriterLockSlim readerWriterLockSlim;
        private readonly List<IAudioSession> sessions;
        private readonly IDefaultAudioDevice defaultAudioDevice;
        /// <summary>
        /// Null until RefreshSessions finds a default device that has a session manager. Dispose
        /// does nothing while it is null.
        /// </summary>
        private AudioSessionManager nativeSessionManager;
        private bool isDisposed;
        private bool isInitialized;
 
        public AudioSessionManagerWrapper(
            IDefaultAudioDevice defaultAudioDevice,
            IReaderWriterLockSlim readerWriterLockSlim,
            IWpfUiThreadService threadService)
        {
            this.threadService = threadService;
            this.defaultAudioDevice = defaultAudioDevice;
            this.readerWriterLockSlim = readerWriterLockSlim;
            this.sessions = new List<IAudioSession>();
        }
 
        public event EventHandler<IAudioSession> SessionCreated;
 
        /// <summary>
        /// The flag is set before the refresh, so a second call returns at once even if the first
        /// refresh found no device.
        /// </summary>
        public void Initialize()
        {
            if (this.isInitialized || this.isDisposed)
            {
                return;
            }
 
            this.isInitialized = true;
            this.RefreshSessions();
        }
 
        public IAudioSession GetAudioSessionByProcessId(int processId)
        {
            if (this.isDisposed)
            {
                Logger.Error("Cannot fetch audio session by ProcessID as session manager has been disposed.");
                return new PotentialAudioSession(this, processId);
            }
 
            // Sessions are removed while the upgradeable lock is held. RemoveSession's Write
            // upgrades to the write lock, which NoRecursion allows from the upgradeable state.
            return readerWriterLockSlim.UpgradableRead(() =>
            {
                // The loop walks a copy because RemoveSession can change the list during it.
                foreach (IAudioSession audioSession in this.sessions.ToList())
                {
                    try
                    {
                        // A match on the parent process counts too, so asking with the id of a
                        // parent process returns the session of a child it started.
                        if (audioSession.ProcessId == processId || audioSession.ParentProcessId == processId)
                        {
                            return audioSession;
                        }
                    }
                    catch (COMException e)
                    {
                        Logger.Error(
                            $"Removing audio session because of an error retrieving the ProcessId: {e}");
                        
                        this.RemoveSession(audioSession);
                        continue;
                    }
                }
 
                // The placeholder subscribes to SessionCreated and attaches itself when a session
                // with this process id appears later.
                return new PotentialAudioSession(this, processId);
            });
        }
 
        public IAudioSession GetAudioSessionById(Guid id)
        {
            if (this.isDisposed)
            {
                Logger.Error("Cannot fetch audio session by ID as session manager has been disposed.");
                return new PotentialAudioSession(this, id);
            }

            // Contains is case-sensitive, so the GUID's lowercase text is upper-cased before the
            // substring test against the session identifier.
            string idString = id.ToString().ToUpper();
            return readerWriterLockSlim.UpgradableRead(() =>
            {
                foreach (IAudioSession audioSession in this.sessions.ToList())
                {
                    try
                    {
                        if (audioSession.SessionIdentifier.Contains(idString))
                        {
                            return audioSession;
                        }
                    }
                    catch (COMException e)
                    {
                        Logger.Error(
                            $"Removing audio session because of an error retrieving the ProcessId: {e}");
 
                        this.RemoveSession(audioSession);
                        continue;
                    }
                }
 
                return new PotentialAudioSession(this, id);
            });
        }
 
        private void RefreshSessions()
        {
            // Unsubscribing first keeps a repeated refresh from attaching the handler twice. It is
            // attached again at the end.
            if (nativeSessionManager != null)
            {
                nativeSessionManager.OnSessionCreated -= OnSessionCreated;
            }

            // All existing wrappers are disposed and dropped before the native list is reloaded,
            // so stale entries never mix with the fresh ones.
            this.readerWriterLockSlim.UpgradableRead(() =>
            {
                foreach (IAudioSession audioSession in this.sessions.ToList())
                {
                    this.RemoveSession(audioSession);
                }
            });

            threadService.RunOnUiThreadBlocking(() =>
            {
                nativeSessionManager = defaultAudioDevice.NativeDevice?.AudioSessionManager;
            });
            // With no default device or no session manager, the refresh stops here. The list stays
            // empty and no creation handler is attached.
            if (nativeSessionManager == null)
            {
                return;
            }

            threadService.RunOnUiThreadBlocking(() =>
            {
                nativeSessionManager.RefreshSessions();
            });
 
            for (int i = 0; i < nativeSessionManager.Sessions.Count; i++)
            {
                var session = nativeSessionManager.Sessions[i];
                try
                {
                    // Expired sessions are skipped, so only live sessions enter the list.
                    if (session.State == AudioSessionState.AudioSessionStateExpired)
                    {
                        continue;
                    }
 
                    this.AddAudioSession(session);
                }
                catch (Exception e) when (e is InvalidOperationException || e is COMException || e is ArgumentException)
                {
                    Logger.Warn(e, "Failed to add audio session to the collection.");
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }
 
            nativeSessionManager.OnSessionCreated += this.OnSessionCreated;
        }
 
        private IAudioSession AddAudioSession(AudioSessionControl sessionControl)
        {
            AudioSession audioSession = new AudioSession(sessionControl);
            // The expiry handler is attached before the session is published in the list, so an
            // expiry right after adding still removes it.
            audioSession.SessionExpired += this.OnSessionExpired;
            this.readerWriterLockSlim.Write(() =>
            {
                Logger.Debug($"Adding new session with ID '{sessionControl.GetSessionInstanceIdentifier}'. Existing Count = {this.sessions.Count}");
                this.sessions.Add(audioSession);
            });
 
            return audioSession;
        }
 
        private void RemoveSession(IAudioSession audioSession)
        {
            try
            {
                // Unsubscribing before Dispose matters because AudioSession.Dispose raises
                // SessionExpired for a session that has not expired. Left subscribed, that event
                // would call back into this method.
                audioSession.SessionExpired -= this.OnSessionExpired;
                this.threadService.RunOnUiThreadBlocking(() =>
                {
                    audioSession.Dispose();
                });
 
                this.readerWriterLockSlim.Write(() => this.sessions.Remove(audioSession));
            }
            catch (COMException e)
            {
                Logger.Error($"Failed to dispose of an Audio Session because of an error: {e}");
                return;
            }
        }
 
        private void OnSessionCreated(object sender, IAudioSessionControl newSession)
        {
            AudioSessionControl nativeSession = new AudioSessionControl(newSession);
            try
            {
                // Reading State probes whether the new native session is usable. If it fails, the
                // default device is re-resolved and the whole list is rebuilt instead of adding
                // this session.
                AudioSessionState state = nativeSession.State;
            }
            catch (COMException)
            {
                Logger.Warn("Could not create a valid audio session, refreshing the Default audio device and all sessions");
                this.defaultAudioDevice.SetNativeDevice();
                this.RefreshSessions();
                return;
            }
 
            IAudioSession session = this.AddAudioSession(nativeSession);
            // Raised after the session is in the list. Waiting PotentialAudioSession instances
            // listen here to attach to it.
            SessionCreated?.Invoke(this, session);
        }
 
        private void OnSessionExpired(object sender, EventArgs e)
        {
            if (!(sender is IAudioSession audioSession))
            {
                return;
            }
 
            Logger.Debug($"Audio session has expired with ID: {audioSession.SessionIdentifier}");
            this.RemoveSession(audioSession);
        }
 
        public void Dispose()
        {
            // Dispose is a no-op before Initialize or when no native manager was found. In those
            // cases isDisposed stays false.
            if (this.nativeSessionManager == null || this.isDisposed || !this.isInitialized)
            {
                return;
            }
 
            // The flag is set before the sessions are torn down, so lookups from here on return
            // placeholders instead of reading the list.
            this.isDisposed = true;
            this.readerWriterLockSlim.UpgradableRead(() =>
            {
                foreach (IAudioSession audioSession in sessions.ToList())
                {
                    RemoveSession(audioSession);
                }
            });
 
            if (this.nativeSessionManager == null)
            {
                return;
            }
            this.nativeSessionManager.OnSessionCreated -= this.OnSessionCreated;
            this.threadService.RunOnUiThreadBlocking(() =>
            {
                this.nativeSessionManager.Dispose();
                this.nativeSessionManager = null;
            });
        }
    }
}
