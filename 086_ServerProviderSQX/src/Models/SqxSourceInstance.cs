/*
 * Connects one SQX stream to the audio control for its source. Starting audio first finds the
 * stream's audio session, by session id or parent process id, and names it with a bracketed alias.
 * Play and stop run under one lock. Stream events re-apply the name when audio appears and mark
 * the session expired when the error reports no audio device. When the audio control's
 * HasAudioControl property changes, the display region is told that audio support changed.
 */
using NativeAPIs.Shared;
 
namespace Server.Provider.SQX.Models
{
    using System;
    using System.ComponentModel;
    using Audio.Model.Interface;
    using Core.Interface.Services;
    using Domain.Models.Sources;
    using Domain.Models.Sources.Definitions;
    using NativeAPIs.ManagedSqx;
    using NativeAPIs.SQXEasy;
    using NativeAPIs.SQXEasy.Interfaces;
    using NLog;
    using Utility.Models;
 
    public class SqxSourceInstance : SourceInstance<ISqxSourceDefinition>, ISqxSourceInstance
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly IAudioControl audioControl;
        private readonly IServerIdentityService serverIdentityService;
        /// <summary>
        /// Serializes PlayAudio and StopAudio so their checks of IsAudioEnabled and the calls that
        /// follow are not interleaved.
        /// </summary>
        private readonly object synchronizationObject = new object();
 
        public SqxSourceInstance(IAudioControl audioControl, IServerIdentityService serverIdentityService, ISqxSourceDefinition sourceDefinition, ISqxStream sqxStream)
            : base(sourceDefinition)
        {
            this.audioControl = audioControl;
            this.serverIdentityService = serverIdentityService;
 
            // The audio control handler is attached even when the stream is null. Stream events
            // are attached only when a stream exists.
            audioControl.PropertyChanged += AudioControlOnPropertyChanged;
 
            SqxStream = sqxStream;
            if (SqxStream == null)
            {
                return;
            }
 
            SqxStream.OnError += OnError;
            SqxStream.AudioAvailable += OnAudioAvailable;
            SqxStream.AudioExists += OnAudioExists;
        }
 
        public ISqxStream SqxStream { get; private set; }
 
        public override bool IsAudioEnabled => SqxStream?.IsAudioEnabled ?? false;
 
        public bool HasAudioControl => audioControl.HasAudioControl;
 
        public IWindowContentStream WindowContentStream => SqxStream;
 
        public override bool IsAudioSupported => true;
 
        public void ClearSqxStream()
        {
            // With no stream, later play, stop and naming calls do nothing.
            SqxStream = null;
        }
 
        public override void PlayAudio()
        {
            lock (synchronizationObject)
            {
                // Returns when there is no stream or audio is already on, so repeated calls do not
                // restart it.
                if (SqxStream == null || SqxStream.IsAudioEnabled)
                {
                    return;
                }
 
                // The session is located and named before playback starts.
                ApplyNameToAudioChannel();
                try
                {
                    SqxStream.PlayAudio();
                }
                catch (SqxComponentException ex)
                {
                    Logger.Error(ex, "Failed to start audio for stream '{Stream}'", SqxStream.Address);
                }
            }
        }
 
        public override void StopAudio()
        {
            lock (synchronizationObject)
            {
                // When the stream is null, null == false is false, so the check passes and the ?.
                // call below does nothing. The early return happens only for an existing stream
                // whose audio is off.
                if (SqxStream?.IsAudioEnabled == false)
                {
                    return;
                }
 
                SqxStream?.StopAudio();
            }
        }
 
        protected string GetAudioAlias()
        {
            // For a source named Cam with instance id 3 on wall W1, the alias is "[Cam 3, W1]".
            return $"[{SourceDefinition.Name} {this.SourceInstanceId}, {this.serverIdentityService.ServerIdentity.WallName}]";
        }
 
        private void ApplyNameToAudioChannel()
        {
            if (SqxStream == null)
            {
                return;
            }
 
            try
            {
                // The session identifier is used when the stream reports one. Otherwise the parent
                // process id is used.
                if (SqxStream.GetAudioSessionId(out var sessionIdentifier, out var parentProcessId))
                {
                    audioControl.RefreshSession(sessionIdentifier);
                }
                else
                {
                    audioControl.RefreshSession(parentProcessId);
                }
 
                audioControl.DisplayName = GetAudioAlias();
            }
            catch (SqxComponentException ex)
            {
                Logger.Error(ex, "Failed to set the audio display name for stream '{Stream}'.", SqxStream.Address);
            }
        }
 
        private void OnError(object sender, SqxErrorEventArgs e)
        {
            // Only the no-audio-device error marks the session expired. Other error codes are
            // ignored here.
            if (e.ErrorCode == SqxErrorCode.NoAudioDevice)
            {
                audioControl.MarkSessionAsExpired();
            }
        }
 
        private void OnAudioAvailable(object sender, EventArgs e)
        {
            this.ApplyNameToAudioChannel();
        }
 
        private void OnAudioExists(object sender, EventArgs e)
        {
            audioControl.AudioExists = true;
            this.ApplyNameToAudioChannel();
        }
 
        private void AudioControlOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes from the audio control are ignored.
            if (e.PropertyName == nameof(IAudioControl.HasAudioControl))
            {
                this.DisplayRegion.AudioSupportedChanged();
            }
        }
    }
}
