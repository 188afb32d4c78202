/*
 * Creates audio controls that all share one session manager and one UI thread service, both passed
 * in through the constructor. Each call returns a new, independent AudioControl with volume 100
 * and mute off. It has no session attached yet, so callers must attach one through RefreshSession.
 */
using Core.Infrastructure.Internals;

using Server.Provider.SQX.Audio.Model;
using Server.Provider.SQX.Audio.Model.Interface;
using Server.Provider.SQX.Audio.Services;

namespace Server.Provider.SQX.Audio.Factory
{
	/// <summary>
	/// Audio Control Factory to create new AudioControl classes.
	/// </summary>
	public interface IAudioControllerFactory
	{
		/// <summary>
		/// Creates a new AudioControl with empty settings.
		/// </summary>
		/// <returns>A new AudioControl.</returns>
		IAudioControl CreateAudioControl();
	}
	internal class AudioControllerFactory : IAudioControllerFactory
	{
		private readonly IAudioSessionManager audioSessionManager;
		private readonly IWpfUiThreadService threadService;

		public AudioControllerFactory(IAudioSessionManager audioSessionManager, IWpfUiThreadService threadService)
		{
			this.audioSessionManager = audioSessionManager;
			this.threadService = threadService;
		}

		/// <summary>
		/// Creates a new <see cref="AudioControl"/> with empty settings
		/// </summary>
		/// <returns>New <see cref="AudioControl"/></returns>
		public IAudioControl CreateAudioControl()
		{
			// The returned control belongs to the caller; it is not cached or tracked here.
			return new AudioControl(audioSessionManager, threadService);
		}
	}
}
