/*
 * Finds audio sessions by process id or by session id, and reports newly created sessions through
 * SessionCreated.
 */
using System;

using Server.Provider.SQX.Audio.Sessions;
using Server.Provider.SQX.Audio.Sessions.Interface;

namespace Server.Provider.SQX.Audio.Services
{
	public interface IAudioSessionManager
	{
		event EventHandler<IAudioSession> SessionCreated;
		void Initialize();
		IAudioSession GetAudioSessionByProcessId(int processId);
		IAudioSession GetAudioSessionById(Guid id);
	}
}
