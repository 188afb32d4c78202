/*
 * Keeps the live list of notification banners for the shell. Initialise creates the collection and
 * subscribes to SystemNotificationEventArgs messages on the default MVVM Light messenger. Each
 * message then becomes a SystemNotificationsViewModel added on the UI thread, unless it repeats a
 * wall-disconnect for a host already listed. When a banner raises its dismissal event, the service
 * unsubscribes from it and removes it. HasNotifications is announced again after every add and
 * remove.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Mvvm;
using Client.WallManagement.ViewModels;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Shell.ViewModels
{
    public class SystemNotificationsService : ViewModelBase, ISystemNotificationsService
    {
        private readonly ITranslate translate;
        private readonly IDiagnosticSuiteViewModel diagnosticSuiteViewModel;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IWpfUiThreadService wpfUiThreadService;

        public SystemNotificationsService(ITranslate translate, IDiagnosticSuiteViewModel diagnosticSuiteViewModel, IMessageBoxWrapper messageBoxWrapper, IWpfUiThreadService wpfUiThreadService)
        {
            this.translate = translate;
            this.diagnosticSuiteViewModel = diagnosticSuiteViewModel;
            this.messageBoxWrapper = messageBoxWrapper;
            this.wpfUiThreadService = wpfUiThreadService;
        }

        public ObservableCollection<SystemNotificationsViewModel> Notifications { get; set; }

        /// <summary>
        /// Reads Notifications, which stays null until Initialise runs, so Initialise must be
        /// called before this is evaluated.
        /// </summary>
        public bool HasNotifications => Notifications.Any();
        
        public void Initialise()
        {
            Notifications = new ObservableCollection<SystemNotificationsViewModel>();

            Messenger.Default.Register<SystemNotificationEventArgs>(this, UpdateNotificationModel);
        }

        private void UpdateNotificationModel(SystemNotificationEventArgs eventArgs)
        {
            wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() =>
            {
                // Only wall-disconnect notices are de-duplicated, keyed on host name; every other
                // type can appear any number of times.
                if (eventArgs.Type == SystemNotificationType.TerminalWallDisconnect)
                    if (Notifications.Any(notify => notify.Type == SystemNotificationType.TerminalWallDisconnect && notify.HostName == eventArgs.HostName))
                        return;

                var newTabDocument = new SystemNotificationsViewModel(translate, diagnosticSuiteViewModel, messageBoxWrapper);
                newTabDocument.Initialise(eventArgs);
                // The handler is subscribed before the banner is added so it can remove itself
                // once its timer or a command closes it.
                newTabDocument.OnNotificationDismissal += Notification_OnNotificationDismissal;

                Notifications.Add(newTabDocument);
                OnPropertyChanged(nameof(HasNotifications));
            } );
        }

        private void Notification_OnNotificationDismissal(object sender, EventArgs e)
        {
            if (!(sender is SystemNotificationsViewModel notification)) {
                return;
            }

            // Unsubscribing first means a later raise of the same event from this banner no longer
            // reaches the service.
            notification.OnNotificationDismissal -= Notification_OnNotificationDismissal;
            // Dismissal can be raised from a timer's thread pool thread, so the collection change
            // is moved onto the UI thread.
            wpfUiThreadService.RunOnUiThread(() =>
            {
                Notifications.Remove(notification);
                OnPropertyChanged(nameof(HasNotifications));
            } );
        }
    }
}
