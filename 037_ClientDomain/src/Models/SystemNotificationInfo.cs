/*
 * Notification description that names header and body by id with default text beside each, plus
 * raw strings, a host and a port; ExtraBody is null until assigned, since nothing initialises it.
 */
using System;
using System.Collections.Generic;
using Client.Domain.Enums;

namespace Client.Domain.Models
{
    public class SystemNotificationInfo
    {
        public const string SystemNotifications = "SystemNotifications";

        public SystemNotificationType Type { get; set; }

        public string HeaderId { get; set; }
        public string HeaderDefaultText { get; set; }

        public string BodyId { get; set; }
        public string BodyDefaultText { get; set; }

        public string RawHeader { get; set; }
        public string RawBody { get; set; }
        public List<string> ExtraBody { get; set; }

        public string HostName { get; set; }
        public ushort PortNumber { get; set; }
    }
}
