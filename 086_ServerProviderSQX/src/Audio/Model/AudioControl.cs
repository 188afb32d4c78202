/*
 * Keeps a volume and mute setting for one source whether or not an audio session exists, and
 * applies it to whichever session is attached later. It starts on a placeholder session.
 * RefreshSession asks the session manager for a real session, by id or by process id, and swaps it
 * in while pushing the cached volume and mute onto it. Changes reported by the session are moved
 * to the UI thread, copied into the cache and raised again as PropertyChanged for this control's
 * own properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Core.Infrastructure.Internals;

using NAudio.CoreAudioApi.Interfaces;

using Server.Provider.SQX.Audio.Args;
using Server.Provider.SQX.Audio.Model.Interface;
using Server.Provider.SQX.Audio.Sessions;
using Server.Provider.SQX.Audio.Sessions.Interface;
using Server.Provider.SQX.Audio.Services;

namespace Server.Provider.SQX.Audio.Model
{
	/// <summary>
	/// Audio control that provides a way to accomedate volume / mute changes while there is no audio session available
	/// to control.
	/// </summary>
	internal class AudioControl: IAudioControl, IDisposable
	{
		private readonly IAudioSessionManager audioSessionManager;
		private readonly IWpfUiThreadService threadService;

		/// <summary>
		/// The cached mute and volume below survive session swaps; SetUpNewSession writes them onto
		/// each newly attached session.
		/// </summary>
		private bool isMuted;

		private bool audioExists;
		private IAudioSession audioSession = NullAudioSession.Instance;
		private int volume = 100;

		public AudioControl(IAudioSessionManager audioSessionManager, IWpfUiThreadService threadService)
		{
			this.audioSessionManager = audioSessionManager;
			this.threadService = threadService;
		}

		/// <summary>
		/// A property value was changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The mute state was changed to unmuted.
		/// </summary>
		public event EventHandler OnUnmuted;

		/// <summary>
		/// Checks if this <see cref="AudioControl"/> has a <see cref="IAudioSession"/>.
		/// </summary>
		public bool HasAudioControl
		{
			get
			{
				// True while the session is inactive or active, or whenever AudioExists has been
				// set. Any other state, such as expired, counts only if AudioExists is true.
				return audioSession.State == AudioSessionState.AudioSessionStateInactive ||
					   audioSession.State == AudioSessionState.AudioSessionStateActive ||
					   AudioExists;
			}
		}

		/// <summary>
		/// Check to see if the audio could exist.
		/// </summary>
		public bool AudioExists
		{
			get => audioExists;
			set
			{
				if (audioExists == value)
				{
					return;
				}

				audioExists = value;
				OnPropertyChanged(nameof(HasAudioControl));
			}
		}

		/// <summary>
		/// Display name of the audio control.
		/// </summary>
		public string DisplayName
		{
			get => audioSession.DisplayName;
			set
			{
				if (audioSession.DisplayName != null && audioSession.DisplayName.Equals(value))
				{
					return;
				}

				audioSession.DisplayName = value;
				OnPropertyChanged(nameof(DisplayName));
			}
		}

		/// <summary>
		/// Volume of the current audio session.
		/// </summary>
		public int Volume
		{
			get => audioSession.Volume;
			set
			{
				// The comparison is against the session, not the cache, so a value the session
				// already holds neither updates the cache nor raises an event.
				if (audioSession.Volume.Equals(value))
				{
					return;
				}

				audioSession.Volume = value;
				volume = value;
				OnPropertyChanged(nameof(Volume));
			}
		}

		/// <summary>
		/// Mute status of the current audio session.
		/// </summary>
		public bool IsMuted
		{
			get => audioSession.IsMuted;
			private set
			{
				if (audioSession.IsMuted == value)
				{
					return;
				}

				audioSession.IsMuted = value;
				isMuted = value;
				OnPropertyChanged(nameof(IsMuted));

				// OnUnmuted fires only on a change to unmuted, and only after PropertyChanged has
				// been raised.
				if (!isMuted)
				{
					OnUnmuted?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public void ToggleMute()
		{
			IsMuted = !IsMuted;
		}

		public void RefreshSession(Guid identifier)
		{
			// An empty id is ignored and the current session is kept, in the same way as a zero
			// process id below.
			if (identifier == Guid.Empty) return;

			var newSession = audioSessionManager.GetAudioSessionById(identifier);
			SetUpNewSession(newSession);
		}

		public void RefreshSession(int processId)
		{
			if (processId == 0) return;

			var newSession = audioSessionManager.GetAudioSessionByProcessId(processId);
			SetUpNewSession(newSession);
		}

		public void MarkSessionAsExpired()
		{
			this.audioSession.MarkAsExpired();
		}

		private void SetUpNewSession(IAudioSession session)
		{
			// The old session is detached before it is disposed, so it can no longer raise events
			// into this control.
			if (audioSession != null)
			{
				audioSession.PropertyChanged -= OnAudioSessionPropertyChanged;
				audioSession.Dispose();
			}

			audioSession = session;
			// The cached values are applied before subscribing, so change events caused by these
			// writes are not handled here. For example, volume is set to 40 while no session
			// exists; RefreshSession(1234) then attaches the session found for that process and
			// sets its volume to 40.
			audioSession.Volume = volume;
			audioSession.IsMuted = isMuted;

			audioSession.PropertyChanged += OnAudioSessionPropertyChanged;

			OnPropertyChanged(nameof(HasAudioControl));
			OnPropertyChanged(nameof(IsMuted));
			OnPropertyChanged(nameof(Volume));
		}

		private void OnAudioSessionPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Session events may arrive on any thread, so all cache updates and notifications
			// happen on the UI thread.
			threadService.RunOnUiThread(() =>
			{
				switch (e.PropertyName)
				{
					case nameof(audioSession.Volume):
						// The value carried by the event is preferred because the session may have
						// changed again before the UI thread runs this; without it, the session is
						// read directly.
						if (e is VolumePropertyChangedEventArgs volumeChangedArgs)
						{
							volume = volumeChangedArgs.NewVolume;
						}
						else
						{
							volume = audioSession.Volume;
						}

						OnPropertyChanged(nameof(Volume));

						break;
					case nameof(audioSession.IsMuted):
						if (e is IsMutedPropertyChangedEventArgs mutedChangedArgs)
						{
							isMuted = mutedChangedArgs.IsMuted;
						}
						else
						{
							isMuted = audioSession.IsMuted;
						}

						OnPropertyChanged(nameof(IsMuted));

						break;
					// A state change can alter HasAudioControl and the values the session reports,
					// so all three notifications are raised again.
					case nameof(audioSession.State):
						OnPropertyChanged(nameof(HasAudioControl));
						OnPropertyChanged(nameof(IsMuted));
						OnPropertyChanged(nameof(Volume));

						break;
				}
			});
		}

		public void Dispose()
		{
			if (audioSession == null)
			{
				return;
			}

			// Afterwards the session field is null, so the control is not meant to be used again.
			audioSession.PropertyChanged -= OnAudioSessionPropertyChanged;
			audioSession.Dispose();
			audioSession = null;
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
