/*
 * Contract for one playable stream. Besides the window-content, property-change and disposal
 * contracts it inherits, it exposes cropping, jitter and cache settings, transport protocol,
 * pre-shared-key encryption and audio control. It raises events for errors and for audio
 * availability, and playback position is set through Seek or the initial-seek pair.
 */
using NativeAPIs.ManagedSqx.Native.Enums;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Sqx;
using System;
using System.ComponentModel;
using System.Drawing;

namespace NativeAPIs.SQXEasy.Interfaces
{
  public interface ISqxStream : IWindowContentStream, INotifyPropertyChanged, IDisposable
  {
    event EventHandler<SqxErrorEventArgs> OnError;

    event EventHandler AudioAvailable;

    event EventHandler AudioExists;

    Rectangle CroppingMinimum { get; }

    Rectangle Cropping { get; set; }

    ISqxJitter Jitter { get; }

    ISqxCache Cache { get; }

    bool CroppingEnabled { get; set; }

    SqxNetworkTransport TransportProtocol { get; set; }

    ISqxPSKEncryptionInfo PSKEncryptionInfo { get; set; }

    Uri Address { get; set; }

    bool IsAudioEnabled { get; }

    int ProcessId { get; }

    bool AudioPersistent { get; set; }

    ISqxAudioSyncMode AudioSyncMode { get; }

    int GetRenderRate();

    void Play();

    void DisableCropping();

    void Seek(double rate, long startTime);

    SqxPropertiesMetaData GetPropertiesMetaData();

    void SetInitialSeek(double rate, long startTime);

    void PerformInitialSeek();
    /// <summary>
    /// Returns whether a session ID was obtained; the out values carry the audio session ID and the
    /// process ID.
    /// </summary>
    bool GetAudioSessionId(out Guid sessionId, out int processId);

    void PlayAudio();

    void StopAudio();
  }
}
