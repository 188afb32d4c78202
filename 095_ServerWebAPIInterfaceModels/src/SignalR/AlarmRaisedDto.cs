/*
 * Host and ushort port attached to a raised alarm.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class AlarmRaisedDto
    {
        public string Host { get; set; }
        public ushort Port { get; set; }
    }
}
