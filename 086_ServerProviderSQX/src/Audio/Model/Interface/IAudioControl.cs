/*
 * Contract the mixer uses to show and change one source's volume and mute, receive notifications,
 * and re-attach the control to an audio session found by session id or by process id.
 */
using System;
using System.ComponentModel;

namespace Server.Provider.SQX.Audio.Model.Interface
{
	/// <summary>
	/// Provide easy volume / mute interaction for the AudioMixer.
	/// </summary>
	public interface IAudioControl : INotifyPropertyChanged
	{
		/// <summary>
		/// The mute status was changed and IsMuted is now false.
		/// </summary>
		event EventHandler OnUnmuted;

		/// <summary>
		/// AudioControl has a session attached to it.
		/// </summary>
		bool HasAudioControl { get; }

		/// <summary>
		/// Display Name of the Audio Session (or Process if not audio session is found).
		/// </summary>
		string DisplayName { get; set; }

		/// <summary>
		/// If the audio session is muted.
		/// </summary>
		bool IsMuted { get; }

		/// <summary>
		/// Does an audio session exists?
		/// </summary>
		bool AudioExists { get; set; }

		/// <summary>
		/// The volume level for the session.
		/// </summary>
		int Volume { get; set; }

		/// <summary>
		/// Change the mute status.
		/// </summary>
		void ToggleMute();

		/// <summary>
		/// Find the session again.
		/// </summary>
		/// <param name="sessionId">Session to look for.</param>
		void RefreshSession(Guid sessionId);
		/// <summary>
		/// Looks the session up by its owning process id instead; the implementation ignores a
		/// process id of zero.
		/// </summary>
		void RefreshSession(int processId);
		/// <summary>
		/// Passes the expiry on to the currently attached session.
		/// </summary>
		void MarkSessionAsExpired();
	}
}
