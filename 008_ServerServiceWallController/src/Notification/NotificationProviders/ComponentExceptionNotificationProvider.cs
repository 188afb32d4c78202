/*
 * Handles ComponentException by mapping three error codes to notifications built by the injected
 * IHardwareNotification. Before any code is compared, the exception message may have its leading
 * error code stripped, depending on the caller's flag. Only the open-error notification for
 * "100007" uses that message; the two audio notifications take no arguments.
 */
using System;
using Core.Utility;
using NativeAPIs.Shared;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    /// <summary>
    /// A notification provider for the ComponentException thrown by the native apis 
    /// dlls like NativeAPIs.RgbManaged.dll
    /// </summary>
    public class ComponentExceptionNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// Factory that builds each notification this provider returns.
        /// </summary>
        private readonly IHardwareNotification hardwareNotification;

        public ComponentExceptionNotificationProvider(IHardwareNotification hardwareNotification)
        {
            ValueGuard.ThrowIfNull(hardwareNotification, "hardwareNotification");
            this.hardwareNotification = hardwareNotification;
        }

        public string Key
        {
            get
            {
                return typeof(ComponentException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorCode, bool stripErrorCodeFromMessage)
        {
            if (!(exception is ComponentException))
            {
                return null;
            }

            // Stripping runs for every ComponentException, even when the matched code ignores the
            // result or no code matches.
            string strippedMessage = StripMessage(exception.Message, stripErrorCodeFromMessage);

            // errorCode must be non-null, because Equals is called on it.
            if (errorCode.Equals("100007"))
            {
                return hardwareNotification.OnOpenError(strippedMessage);
            }

            if (errorCode.Equals("100052"))
            {
                return hardwareNotification.AudioIsNotEnabled();
            }

            if (errorCode.Equals("100070"))
            {
                return hardwareNotification.AudioChannelNotFound();
            }

            return null;
        }

        /// <summary>
        /// With performstrip false the message is returned unchanged. Otherwise the first six
        /// characters are dropped, e.g. "100007Device busy" becomes "Device busy". When stripping,
        /// the message must be at least six characters long, or Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string StripMessage(string message, bool performstrip)
        {
            if (!performstrip)
            {
                return message;
            }

            // Strip off the error code.
            return message.Substring(6);
        }
    }
}
