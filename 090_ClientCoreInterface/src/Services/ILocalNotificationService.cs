/*
 * Declares local notifications: a diagnostics alarm for a host and port, and a system
 * notification.
 */
namespace Client.Core.Interface.Services
{
    using Client.Core.Interface.Models;
    using Client.Domain.Models;

    public interface ILocalNotificationService
    {
        void ShowDiagnosticsSuiteAlarm(string host, ushort port);

        void Show(string translationSectionName, SystemNotificationInfo systemNotificationInfo);
    }
}
