/*
 * Declares a provider, identified by its string Key, that turns an exception and an error code
 * into a SystemNotificationInfoDto.
 */
using Server.WebAPI.Interface.Models.SignalR;
using System;

namespace Server.Service.WallController.Notification
{
  public interface INotificationProvider
  {
    string Key { get; }

    SystemNotificationInfoDto HandleException(
      Exception exception,
      string errorcode,
      bool stripErrorCodeFromMessage);
  }
}
