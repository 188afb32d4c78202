/*
 * Turns a SystemNotificationInfo into a SystemNotificationEventArgs with translatable header and
 * body items. It then broadcasts the result through the MVVM Light default messenger, where any
 * recipient registered for that message type receives it. ShowDiagnosticsSuiteAlarm is a preset
 * alarm built on Show.
 */
using System;
using System.Linq;
using Client.Controls;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using GalaSoft.MvvmLight.Messaging;
using Core.Language.Interface.Language;

namespace Client.Shell.Services
{
    public class LocalNotificationService : ILocalNotificationService
    {
        public void Show(string translationSectionName, SystemNotificationInfo systemNotificationInfo)
        {
            // A null or empty section name marks both items NotSet; any other name marks them
            // Best. Header and body always share the same section and type.
            LanguageType languageItemType = string.IsNullOrEmpty(translationSectionName) ? LanguageType.NotSet : LanguageType.Best;
            LanguageItem headerLanguageTextInfo = new LanguageItem
            {
                Id = systemNotificationInfo.HeaderId,
                Name = translationSectionName,
                Type = languageItemType,
                DefaultText = systemNotificationInfo.HeaderDefaultText
            };

            LanguageItem bodyLanguageTextInfo = new LanguageItem
            {
                Id = systemNotificationInfo.BodyId,
                Name = translationSectionName,
                Type = languageItemType,
                DefaultText = systemNotificationInfo.BodyDefaultText,
                Extra = systemNotificationInfo.ExtraBody?.ToArray() ?? new object[] { }
            };

            // The raw header and body, host and port are copied as given next to the language
            // items; Show does not check which of them are set.
            Messenger.Default.Send(new SystemNotificationEventArgs
            {
                HeaderText = headerLanguageTextInfo,
                BodyText = bodyLanguageTextInfo,
                Type = systemNotificationInfo.Type,
                RawBody = systemNotificationInfo.RawBody,
                RawHeader = systemNotificationInfo.RawHeader,
                PortNumber = systemNotificationInfo.PortNumber,
                HostName = systemNotificationInfo.HostName
            });
        }

        public void ShowDiagnosticsSuiteAlarm(string host, ushort port)
        {
            // The alarm carries the host and port passed in. The header default text keeps its {0}
            // placeholder, and Show gives the header item no Extra values.
            var systemNotificationInfo = new SystemNotificationInfo
            {
                Type = SystemNotificationType.Alarm,
                HeaderId = "0126",
                HeaderDefaultText = "Alarms have been raised by {0}",
                BodyId = "0127",
                BodyDefaultText = "Please use Diagnostic Suite to review the alarms that have been raised",
                PortNumber = port,
                HostName = host
            };

            Show("SystemNotifications", systemNotificationInfo);
        }
    }
}
