/*
 * Declares template cell size notifications, each pairing a requested size given as a double with
 * an integer minimum.
 */
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification
{
  public interface ITemplateCellNotification
  {
    SystemNotificationInfoDto ConstructWindowTemplateHeightError(double height, int minHeight);

    SystemNotificationInfoDto ConstructWindowTemplateWidthError(double width, int minWidth);
  }
}
