/*
 * Sends a system notification DTO either to all clients or only to the current client, returning a
 * task to await.
 */
using System.Threading.Tasks;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.WebAPI.Services
{
    public interface ISystemNotificationService
    {
        Task SendNotificationToAllClients(SystemNotificationInfoDto systemNotificationInfoDto);
        Task SendNotificationToCurrentClient(SystemNotificationInfoDto systemNotificationInfoDto);
    }
}
