namespace Server.Provider.SQX.Audio.Sessions
{
    using System;
    using System.ComponentModel;
    using NAudio.CoreAudioApi;
    using NAudio.CoreAudioApi.Interfaces;
    using Provider.SQX.Audio.Sessions.Interface;

    public class NullAudioSession : IAudioSession
    {
        public static IAudioSession Instance { get; } = new NullAudioSession();
 
        private NullAudioSession()
        {
        }
 
        /// <summary>
        /// Add and remove are empty, so handlers are never stored or called.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
        }
 
        public event EventHandler SessionExpired
        {
            add { }
            remove { }
        }
        public string SessionIdentifier => string.Empty;
 
        /// <summary>
        /// DisplayName and Volume keep what is written. Because the instance is shared, a value
        /// written through one holder is visible to all the others.
        /// </summary>
        public string DisplayName { get; set; }
 
        public int ProcessId => 0;

        public int ParentProcessId => 0;
 
        public AudioSessionState State => AudioSessionState.AudioSessionStateExpired;
 
        public int Volume { get; set; }
 
        public bool IsMuted
        {
            get => true;
            set { }
        }
 
        public void MarkAsExpired()
        { }
 
        public override string ToString()
        {
            return "NULL AUDIO SESSION";
        }
 
        public void Dispose()
        {
        }
    }
}
