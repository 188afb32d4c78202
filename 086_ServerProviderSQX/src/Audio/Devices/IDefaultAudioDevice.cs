/*
 * Contract for the default playback device. It covers availability, a master volume from 0 to 100
 * and mute, the mix format, format checks, and a fresh device lookup through SetNativeDevice. It
 * also exposes events for master volume and mute changes.
 */
using System;

using NAudio.CoreAudioApi;
using NAudio.Wave;

using Server.Provider.SQX.Audio.Args;

namespace Server.Provider.SQX.Audio.Devices
{
	/// <summary>
	///   Native Default Audio Device of the system.
	/// </summary>
	public interface IDefaultAudioDevice
	{
		event EventHandler<VolumeChangedEventArgs> MasterVolumeChanged;
		event EventHandler<MuteChangedEventArgs> MasterMuteChanged;

		bool IsDeviceAvailable { get; }

		int MasterVolumeLevel { get; set; }
		bool MasterVolumeMuted { get; set; }

		/// <summary>
		///   Microsoft WASAPI audio device
		/// </summary>
		MMDevice NativeDevice { get; }

		/// <summary>
		///   Default Mix format of the current audio device
		/// </summary>
		WaveFormat MixFormat { get; }

		bool IsSupportedFormat(NAudio.Wave.WaveFormat format);

		void SetNativeDevice();
	}
}
