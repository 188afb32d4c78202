/*
 * Event payloads for audio changes. Plain mute and volume values serve device-level events.
 * PropertyChangedEventArgs subclasses carry the new volume or mute together with the property
 * name, so handlers can read the value without querying the session.
 */
using System;
using System.ComponentModel;

namespace Server.Provider.SQX.Audio.Args
{
	public class MuteChangedEventArgs : EventArgs
	{
		public MuteChangedEventArgs(bool isMuted)
		{
			IsMuted = isMuted;
		}

		public bool IsMuted { get; }
	}

	public class VolumeChangedEventArgs : EventArgs
	{
		public VolumeChangedEventArgs(double newVolume)
		{
			NewVolume = newVolume;
		}

		public double NewVolume { get; }
	}

	public class VolumePropertyChangedEventArgs : PropertyChangedEventArgs
	{
		public VolumePropertyChangedEventArgs(string propertyName, int newVolume) : base(propertyName)
		{
			NewVolume = newVolume;
		}

		public int NewVolume { get; }
	}

	public class IsMutedPropertyChangedEventArgs : PropertyChangedEventArgs
	{
		public IsMutedPropertyChangedEventArgs(string propertyName, bool isMuted) : base(propertyName)
		{
			IsMuted = isMuted;
		}

		public bool IsMuted { get; }
	}
}
