/*
 * Builds error notifications for a template that cannot be applied because a cell's height or
 * width is below the allowed minimum. Each method returns a new DTO with message IDs, default
 * texts and the two numbers for the message.
 */
using Server.Service.WallController.Constants;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;
using System;

namespace Server.Service.WallController.Notification
{
	public class TemplateCellNotification : ITemplateCellNotification
	{
		public SystemNotificationInfoDto ConstructWindowTemplateHeightError(double height, int minHeight)
		{
			var systemNotification = new SystemNotificationInfoDto();
			systemNotification.Type = SystemNotificationType.Error;
			// Both methods share this header ID and text; only the body ID and text tell height
			// from width.
			systemNotification.HeaderId = "0089";
			systemNotification.HeaderDefaultText = "Template size error.";
			systemNotification.BodyId = "0090";
			systemNotification.BodyDefaultText = "Failed to apply template due to cell height {0} is smaller than minimum allowed size {1}.";
			// The cast truncates toward zero, so a height of 119.7 is shown as "119" in {0}, with
			// the minimum in {1}.
			systemNotification.ExtraBody = new string[] { ((int)height).ToString(), minHeight.ToString() };
			return systemNotification;
		}

		public SystemNotificationInfoDto ConstructWindowTemplateWidthError(double width, int minWidth)
		{
			var systemNotification = new SystemNotificationInfoDto();
			systemNotification.Type = SystemNotificationType.Error;
			systemNotification.HeaderId = "0089";
			systemNotification.HeaderDefaultText = "Template size error.";
			systemNotification.BodyId = "0091";
			systemNotification.BodyDefaultText = "Failed to apply template due to cell width {0} is smaller than minimum allowed size {1}.";
			// Width is truncated the same way before filling {0}.
			systemNotification.ExtraBody = new string[] { ((int)width).ToString(), minWidth.ToString() };
			return systemNotification;
		}
	}
}
