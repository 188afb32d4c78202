/*
 * Holds one system notification for display: its heading, text, colour and type, and the host and
 * port it concerns. Initialise fills these from event arguments and UpdateNotification refreshes
 * them. Commands dismiss or expand the notification or open the diagnostic suite.
 */
namespace Client.Shell.ViewModels
{
    using System;
    using System.Windows.Media;
    using Client.Domain.Enums;
    using Client.Domain.Models;

    public interface INotificationsViewModel
    {
        /// <summary>
        /// Lets owners react when a notification is dismissed.
        /// </summary>
        event EventHandler OnNotificationDismissal;

        string HostName { get; set; }

        ushort PortNumber { get; set; }

        string NotificationHeading { get; set; }

        string NotificationText { get; set; }

        bool IsNotificationOpen { get; set; }

        SolidColorBrush NotificationColor { get; set; }

        System.Windows.Input.ICommand DismissNotification { get; }

        System.Windows.Input.ICommand ExpandNotification { get; }

        System.Windows.Input.ICommand OpenDiagnosticSuite { get; }

        SystemNotificationType Type { get; set; }

        void Initialise(SystemNotificationEventArgs eventArgs);

        void UpdateNotification();
    }
}
