/*
 * Wraps the system's default playback endpoint for the console role, using NAudio's WASAPI
 * classes. The constructor looks the device up on the UI thread and subscribes to its endpoint
 * volume notifications. Those notifications are raised again as master volume and mute events with
 * a level from 0 to 100. Volume, mute and format queries read the device when one was found and
 * return fixed values otherwise.
 */
using System;
using System.Runtime.InteropServices;

using Core.Infrastructure.Internals;

using NAudio.CoreAudioApi;
using NAudio.Wave;

using NLog;

using Server.Provider.SQX.Audio.Args;

namespace Server.Provider.SQX.Audio.Devices
{
	/// <summary>
	///   Native Default Audio Device of the system.
	/// </summary>
	public class DefaultAudioDevice: IDefaultAudioDevice, IDisposable
	{
		private readonly IWpfUiThreadService threadService;

		private AudioEndpointVolume deviceVolume;

		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultAudioDevice" /> class.
		/// </summary>
		public DefaultAudioDevice(IWpfUiThreadService threadService)
		{
			this.threadService = threadService;

			// Requires major version 6 or above; on older systems the constructor throws before
			// any device lookup.
			if (Environment.OSVersion.Version.Major < 6)
			{
				throw new NotSupportedException("WASAPI supported only on Windows Vista and above");
			}

			SetNativeDevice();
		}

		/// <summary>
		///   Master Volume Changed eventhandler for AudioDevice
		/// </summary>
		public event EventHandler<VolumeChangedEventArgs> MasterVolumeChanged;
		/// <summary>
		///   Master Mute Changed eventhandler for AudioDevice
		/// </summary>
		public event EventHandler<MuteChangedEventArgs> MasterMuteChanged;

		public MMDevice NativeDevice { get; private set; }

		public AudioEndpointVolume DeviceVolume
		{
			get => deviceVolume;
			set => deviceVolume = value;
		}

		public WaveFormat MixFormat
		{
			get
			{
				// A new audio client is created and disposed on every read; when there is no
				// device the result is null.
				using var audioClient = NativeDevice?.AudioClient;
				return audioClient?.MixFormat;
			}
		}

		public WaveFormat PreferredFormat
		{
			get
			{
				using var audioClient = this.NativeDevice?.AudioClient;
				return audioClient?.MixFormat;
			}
		}

		public bool IsDeviceAvailable => NativeDevice != null;

		public int MasterVolumeLevel
		{
			get
			{
				// The endpoint reports a scalar from 0 to 1; multiplying by 100 and casting
				// truncates, so 0.756 reads as 75.
				if (deviceVolume != null)
					return (int)(deviceVolume.MasterVolumeLevelScalar * 100);
				return 0;
			}
			set
			{
				// Writing divides by 100, so 40 becomes 0.4; when there is no device the write is
				// ignored.
				if (deviceVolume != null)
					deviceVolume.MasterVolumeLevelScalar = value / 100f;
			}
		}

		public bool MasterVolumeMuted
		{
			// When there is no device the endpoint is reported as muted.
			get => deviceVolume?.Mute ?? true;
			set
			{
				if (deviceVolume != null)
					deviceVolume.Mute = value;
			}
		}

		public void SetNativeDevice()
		{
			// The caller is blocked until the lookup finishes on the UI thread. A COMException is
			// logged and not rethrown, so IsDeviceAvailable can stay false.
			threadService.RunOnUiThreadBlocking(() =>
			{
				Dispose();
				using var enumerator = new MMDeviceEnumerator();

				try
				{
					NativeDevice = enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Console);
					DeviceVolume = NativeDevice.AudioEndpointVolume;
					DeviceVolume.OnVolumeNotification += OnVolumeNotification;
				}
				catch (COMException comException)
				{
					Logger.Warn(comException, "Failed to retrieve a valid audio device.");
				}
			});
		}

		public bool IsSupportedFormat(WaveFormat format)
		{
			if (!IsDeviceAvailable)
			{
				return false;
			}

			using var audioClient = NativeDevice.AudioClient;
			// Only support in shared mode is checked.
			return audioClient.IsFormatSupported(AudioClientShareMode.Shared, format);
		}

		private void OnVolumeNotification(AudioVolumeNotificationData data)
		{
			// Each notification raises both events even if only volume or only mute changed, and
			// the level is truncated to a whole percentage.
			MasterVolumeChanged?.Invoke(this, new VolumeChangedEventArgs((int)(data.MasterVolume * 100)));
			MasterMuteChanged?.Invoke(this, new MuteChangedEventArgs(data.Muted));
		}

		public void Dispose()
		{
			if (DeviceVolume != null)
			{
				DeviceVolume.OnVolumeNotification -= OnVolumeNotification;
				DeviceVolume.Dispose();
				DeviceVolume = null;
			}

			NativeDevice?.Dispose();
			NativeDevice = null;
		}

		private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
	}
}
