using System;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Interface.Notification
{
    public interface INotificationFactory
    {
        SystemNotificationInfoDto CreateNotificationInfo(Exception exception);
    }
}
