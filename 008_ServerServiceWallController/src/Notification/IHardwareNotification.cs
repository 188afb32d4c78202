/*
 * Declares hardware notifications that each return a SystemNotificationInfoDto; only the
 * open-error case takes a message, and the two audio cases take nothing.
 */
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification
{
  public interface IHardwareNotification
  {
    SystemNotificationInfoDto OnOpenError(string message);

    SystemNotificationInfoDto AudioIsNotEnabled();

    SystemNotificationInfoDto AudioChannelNotFound();
  }
}
