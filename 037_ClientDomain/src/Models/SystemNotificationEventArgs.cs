/*
 * Notification payload carrying a type, a host name and port, language items for header and body,
 * and raw header and body strings as separate text.
 */
using System;
using Client.Domain.Enums;
using Core.Language.Interface;
using Language = Core.Language.Interface.Language;

namespace Client.Domain.Models
{
    public class SystemNotificationEventArgs
    {
            public string HostName { get; set; }
            public ushort PortNumber { get; set; }

            public Language.LanguageItem HeaderText { get; set; }
            public Language.LanguageItem BodyText { get; set; }

            public string RawHeader { get; set; }
            public string RawBody { get; set; }

            public SystemNotificationType Type { get; set; }
    }
}
