/*
 * Drives one notification banner from a SystemNotificationEventArgs. Initialise copies host and
 * port, resolves heading, body and type, opens the banner and creates a timer. Information banners
 * close themselves after 5 seconds and Warning banners after 10, while wall-disconnect and
 * duplicate-client banners stay open until the user acts. Dismissing or expanding stops and
 * disposes the timer and raises OnNotificationDismissal, which the owning list uses to remove the
 * banner. Commands let the user dismiss the banner, expand it into a modal message box, or open
 * the diagnostic suite for the notified host and port.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallManagement.ViewModels;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Timer = System.Timers.Timer;

namespace Client.Shell.ViewModels
{
    public class SystemNotificationsViewModel : ViewModelBase, INotificationsViewModel
    {
        private readonly ITranslate language;
        private readonly IDiagnosticSuiteViewModel diagnosticSuiteViewModel;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private string notificationHeading;
        private string notificationText;
        private bool isNotificationOpen;
        private ICommand dismissNotification;
        private ICommand openDiagnosticSuite;
        private ICommand expandNotification;
        /// <summary>
        /// Created only in Initialise, so every command that stops or disposes it requires
        /// Initialise to have run first.
        /// </summary>
        private Timer notificationDisplayTimer;
        private SolidColorBrush notificationColor;
        private SystemNotificationEventArgs settingArguments;
        private SystemNotificationType type;
        private Visibility isVisible;
        private string hostName;
        private ushort portNumber;

        public SystemNotificationsViewModel(ITranslate language, IDiagnosticSuiteViewModel diagnosticSuiteViewModel, IMessageBoxWrapper messageBoxWrapper)
        {
            this.language = language;
            this.diagnosticSuiteViewModel = diagnosticSuiteViewModel;
            this.messageBoxWrapper = messageBoxWrapper;

            // Starts hidden; the banner only becomes visible once IsNotificationOpen is set to
            // true or the toast is shown.
            IsVisible = Visibility.Hidden;
        }

        /// <summary>
        /// occurs when notification can be dismissed
        /// </summary>
        public event EventHandler OnNotificationDismissal;

        public string HostName
        {
            get => hostName;
            set
            {
                hostName = value;
                OnPropertyChanged(nameof(HostName));
            }
        }

        public ushort PortNumber
        {
            get => portNumber;
            set
            {
                portNumber = value;
                OnPropertyChanged(nameof(PortNumber));
            }
        }

        /// <summary>
        /// The string value for the header/title
        /// </summary>
        public string NotificationHeading
        {
            get => notificationHeading;
            set
            {
                notificationHeading = value;
                OnPropertyChanged(nameof(NotificationHeading));
            }
        }

        /// <summary>
        /// The string value for the text body
        /// </summary>
        public string NotificationText
        {
            get => notificationText;
            set
            {
                notificationText = value;
                OnPropertyChanged(nameof(NotificationText));
            }
        }

        /// <summary>
        /// Whether the notification is open
        /// </summary>
        public bool IsNotificationOpen
        {
            get => isNotificationOpen;
            set
            {
                isNotificationOpen = value;
                // Opening forces the banner visible, but closing leaves IsVisible unchanged; only
                // the open flag changes.
                if (value) IsVisible = Visibility.Visible;
                OnPropertyChanged(nameof(IsNotificationOpen));
            }
        }

        /// <summary>
        /// The color of the notification banner.
        /// </summary>
        public SolidColorBrush NotificationColor
        {
            get => notificationColor;
            set
            {
                notificationColor = value;
                OnPropertyChanged(nameof(NotificationColor));
            }
        }

        /// <summary>
        /// Launches the diagnostic suite
        /// </summary>
        public ICommand OpenDiagnosticSuite => openDiagnosticSuite ?? (openDiagnosticSuite = new RelayCommand(async () => await LaunchDiagnosticSuite()));

        /// <summary>
        /// Closes the notification completely.
        /// </summary>
        public ICommand DismissNotification => dismissNotification ?? (dismissNotification = new RelayCommand(async () => await PerformNotificationDismissal()));

        /// <summary>
        /// Expands the notification's style to show the full contents.
        /// </summary>
        public ICommand ExpandNotification => expandNotification ?? (expandNotification = new RelayCommand(PerformNotificationExpansion));

        public SystemNotificationType Type
        {
            get => type;
            set
            {
                type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        public Visibility IsVisible
        {
            get => isVisible;
            set
            {
                isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        /// <summary>
        /// Applies the <see cref="SystemNotificationEventArgs"/> to the view model and calls updates to apply its methods.
        /// </summary>
        /// <param name="eventArgs"></param>
        public void Initialise(SystemNotificationEventArgs eventArgs)
        {
            // The arguments are kept because UpdateNotification rereads them on every call, not
            // only during Initialise.
            settingArguments = eventArgs;

            HostName = settingArguments.HostName;
            PortNumber = settingArguments.PortNumber;

            // Text and type must be resolved before the toast is scheduled, because the display
            // time is chosen from the resolved Type.
            UpdateNotification();
            IsNotificationOpen = true;

            // The 1 ms interval is replaced for timed types; for untimed types the timer is never
            // started.
            notificationDisplayTimer = new Timer{Interval = 1};
            // Elapsed is raised on a thread pool thread, so the dismissal it starts and the event
            // it finally raises run off the UI thread.
            notificationDisplayTimer.Elapsed += async (s, e) => await PerformNotificationDismissal();

            ShowToastNotificationPopup();
        }

        /// <summary>
        /// Resolves both texts through the translation service, passing HostName as the heading's
        /// extra value and the body's own Extra. A text with a null id falls back to its raw
        /// string. A null heading id also forces Type to Warning, so an Information notice with a
        /// raw header is shown for 10 seconds instead of 5.
        /// </summary>
        public void UpdateNotification()
        {
            // get the localised string data
            var localisedHeading = language.Text(settingArguments.HeaderText.Type,
                settingArguments.HeaderText.Name,
                settingArguments.HeaderText.Id,
                settingArguments.HeaderText.DefaultText,
                HostName);
            var localisedMessage = language.Text(settingArguments.BodyText.Type,
                settingArguments.BodyText.Name,
                settingArguments.BodyText.Id,
                settingArguments.BodyText.DefaultText,
                settingArguments.BodyText.Extra);

            // setting heading and text body
            NotificationHeading = settingArguments.HeaderText.Id == null ? settingArguments.RawHeader : localisedHeading;
            NotificationText = settingArguments.BodyText.Id == null ? settingArguments.RawBody : localisedMessage;

            // setting the type - Can be overridden if the header is a raw string.
            Type = settingArguments.HeaderText.Id == null ? SystemNotificationType.Warning : settingArguments.Type;
        }

        /// <summary>
        /// Shows the notification for a period of time <see cref="SystemNotificationType"/>
        /// </summary>
        private void ShowToastNotificationPopup()
        {
            // Switches on the resolved Type rather than the arguments' type, so the raw-header
            // override changes the display time. An unlisted type throws
            // ArgumentOutOfRangeException out of Initialise.
            switch (Type)
            {
                case SystemNotificationType.Information:
                    notificationDisplayTimer.Interval = TimeSpan.FromSeconds(5).TotalMilliseconds;
                    break;
                case SystemNotificationType.Warning:
                    notificationDisplayTimer.Interval = TimeSpan.FromSeconds(10).TotalMilliseconds;
                    break;
                // Untimed types return before Start, so the banner stays open until it is
                // dismissed, expanded or used to launch the diagnostic suite. It is still Visible
                // because IsNotificationOpen was set.
                case SystemNotificationType.TerminalWallDisconnect:
                    return;
                case SystemNotificationType.DuplicateClientId:
                    return;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            IsVisible = Visibility.Visible;
            notificationDisplayTimer.Start();
        }

        /// <summary>
        /// Dismisses the notification. <see cref="DismissNotification"/>
        /// </summary>
        private async Task PerformNotificationDismissal()
        {
            // Stopping first keeps the auto-resetting timer from raising Elapsed again while this
            // dismissal waits out its delay.
            notificationDisplayTimer.Stop();
            notificationDisplayTimer.Dispose();
            IsNotificationOpen = false;

            // wait for animation to complete
            await Task.Delay(250);
            // Raised only after the delay, and possibly on a thread pool thread, which is why the
            // owner moves the removal onto the UI thread.
            OnNotificationDismissal?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Expands the notification to show the user the full contents of the notification via a popup
        /// </summary>
        private void PerformNotificationExpansion()
        {
            // Uses the same timer teardown as dismissal but without the delay. The message box
            // below is modal, so the dismissal event follows only after the user closes it.
            notificationDisplayTimer.Stop();
            notificationDisplayTimer.Dispose();
            IsNotificationOpen = false;

            // Launch a MessageDialog for the heading and message body

            var icon = System.Windows.Forms.MessageBoxIcon.Asterisk;

            // Maps type to icon: Information gives Asterisk, Warning gives Exclamation, and the
            // wall-disconnect and duplicate-client types give Hand. An unlisted type throws before
            // any box is shown.
            switch (Type)
            {
                case SystemNotificationType.Information:
                    icon = System.Windows.Forms.MessageBoxIcon.Asterisk;
                    break;
                case SystemNotificationType.Warning:
                    icon = System.Windows.Forms.MessageBoxIcon.Exclamation;
                    break;
                case SystemNotificationType.TerminalWallDisconnect:
                case SystemNotificationType.DuplicateClientId:
                    icon = System.Windows.Forms.MessageBoxIcon.Hand;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Blocks until OK is pressed, with the heading as caption and the body as message.
            System.Windows.Forms.MessageBox.Show(NotificationText, notificationHeading, System.Windows.Forms.MessageBoxButtons.OK, icon);
            OnNotificationDismissal?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the diagnostic suite if it's installed, if it's not installed bring up an error message explaining how to install. <see cref="OpenDiagnosticSuite"/>
        /// </summary>
        private async Task LaunchDiagnosticSuite()
        {
            // The shared diagnostic view model is pointed at this banner's host and port before
            // the installed check, so Launch targets the notified endpoint.
            diagnosticSuiteViewModel.Host = HostName;
            diagnosticSuiteViewModel.Port = PortNumber;

            // When the client is not installed, the user sees its message and the banner stays
            // open; only a successful launch dismisses it.
            if (!diagnosticSuiteViewModel.IsClientInstalled)
            {
                messageBoxWrapper.Show(diagnosticSuiteViewModel.DiagnosticSuiteMessage);
                return;
            }

            diagnosticSuiteViewModel.Launch.Execute(null);
            await PerformNotificationDismissal();
        }
    }
}
