/*
 * Builds error notifications for hardware failures: a capture source that could not be opened, and
 * audio changes that cannot be applied. Each public method either returns null or a newly created
 * SystemNotificationInfoDto of type Error, holding header and body ids with English default text,
 * so callers never share one instance.
 */
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;
using System;

namespace Server.Service.WallController.Notification
{
	public class HardwareNotification : IHardwareNotification
	{
		/// <summary>
		/// OnOpenError compares against this with ==, so only an exact, case-sensitive match of the
		/// whole message selects the max-captures notification.
		/// </summary>
		private static readonly string MaxCapturesRGBErrorMessage = "RGBERROR_DEVICE_IN_USE";
		private static readonly string MaxCapturesHeaderId = "0014";
		private static readonly string MaxCapturesBodyId = "0015";
		private static readonly string MaxCapturesHeaderText = "Failed to Open Vision Source";
		private static readonly string MaxCapturesBodyText = "Failed to open Vision source, exceeded the maximum allowed captures.";

		/// <summary>
		/// Maps an open-error message to a notification. Any message other than
		/// MaxCapturesRGBErrorMessage, including null, returns null, so callers must treat null as
		/// "no notification".
		/// </summary>
		public SystemNotificationInfoDto OnOpenError(string message)
		{
			if (message == MaxCapturesRGBErrorMessage)
				return RgbMaxCapturesOnOpen();
			return null;
		}

		private SystemNotificationInfoDto RgbMaxCapturesOnOpen()
		{
			var systemNotification = new SystemNotificationInfoDto();
			systemNotification.Type = SystemNotificationType.Error;
			systemNotification.HeaderId = MaxCapturesHeaderId;
			systemNotification.HeaderDefaultText = MaxCapturesHeaderText;
			systemNotification.BodyId = MaxCapturesBodyId;
			systemNotification.BodyDefaultText = MaxCapturesBodyText;
			// An empty array rather than null, since this body takes no extra values.
			systemNotification.ExtraBody = new string[] { };
			return systemNotification;
		}

		/// <summary>
		/// Uses the same header id and header text as AudioChannelNotFound. Only the body id and
		/// body text tell the two audio failures apart.
		/// </summary>
		public SystemNotificationInfoDto AudioIsNotEnabled()
		{
			var systemNotification = new SystemNotificationInfoDto();
			systemNotification.Type = SystemNotificationType.Error;
			systemNotification.HeaderId = "0167";
			systemNotification.HeaderDefaultText = "Unable to Change Audio State";
			systemNotification.BodyId = "0168";
			systemNotification.BodyDefaultText = "Check that your speakers are connected and the volume mixer is enabled.";
			systemNotification.ExtraBody = new string[] { };
			return systemNotification;
		}

		public SystemNotificationInfoDto AudioChannelNotFound()
		{
			var systemNotification = new SystemNotificationInfoDto();
			systemNotification.Type = SystemNotificationType.Error;
			systemNotification.HeaderId = "0167";
			systemNotification.HeaderDefaultText = "Unable to Change Audio State";
			systemNotification.BodyId = "0189";
			systemNotification.BodyDefaultText = "Failed to find audio for the given source. Either the source does not support audio or the audio device has not been configured.";
			systemNotification.ExtraBody = new string[] { };
			return systemNotification;
		}
	}
}
