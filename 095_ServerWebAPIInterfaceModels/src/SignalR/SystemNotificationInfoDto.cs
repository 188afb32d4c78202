/*
 * Describes a system notification by its type, header and body ids with default texts, raw header
 * and body strings, and extra body lines.
 */
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class SystemNotificationInfoDto
    {
        /// <summary>
        /// Holds the string "SystemNotifications"; using nameof keeps the value in step with the
        /// constant's name.
        /// </summary>
        public const string SystemNotifications = nameof(SystemNotifications);
        public SystemNotificationType Type { get; set; }
        public string HeaderId { get; set; }
        public string HeaderDefaultText { get; set; }
        public string BodyId { get; set; }
        public string BodyDefaultText { get; set; }
        public string RawHeader { get; set; }
        public string RawBody { get; set; }
        public string[] ExtraBody { get; set; }
    }
}
