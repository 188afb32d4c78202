/*
 * Contract for one audio session: its identifier, owning and parent process ids, state and display
 * name. Volume and mute are settable and raise PropertyChanged, and SessionExpired reports expiry.
 */
using System;
using System.ComponentModel;

using NAudio.CoreAudioApi.Interfaces;

namespace Server.Provider.SQX.Audio.Sessions.Interface
{
	/// <summary>
	/// An <see cref="IAudioSession"/> represents a process that has active audio playback, but does not have
	/// an actual visual representation.
	/// </summary>
	public interface IAudioSession: INotifyPropertyChanged, IDisposable
	{
		event EventHandler SessionExpired;

		string SessionIdentifier { get; }

		string DisplayName { get; set; }

		int ProcessId { get; }

		int ParentProcessId { get; }

		AudioSessionState State { get; }

		int Volume { get; set; }

		bool IsMuted { get; set; }

		void MarkAsExpired();
	}
}
