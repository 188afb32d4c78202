/*
 * Shows a notification carrying error or information text for five seconds. Initialize must run
 * before the show methods because it creates the timer they use. ErrorOccured and DisplayMessage
 * both restart the countdown and differ only in IsError. The timer's Elapsed handler closes the
 * notification.
 */
using System;
using System.Timers;
using System.Windows;
using Client.Domain.Annotations;
using Client.Mvvm;

namespace Client.Cropping.Models
{
    public class ValidationNotificationViewModel : ViewModelBase , IValidationNotificationViewModel
    {
        private Timer notificationTimer;

        private bool isNotificationOpen;

        private Visibility isVisible;

        private string errorText;

        private bool isError;

        public bool IsNotificationOpen
        {
            get => isNotificationOpen;
            // Opening also makes the notification visible, but closing leaves IsVisible unchanged,
            // so it stays Visible once first shown.
            set
            {
                isNotificationOpen = value;
                if (value)
                {
                    IsVisible = Visibility.Visible;
                }
                OnPropertyChanged(nameof(IsNotificationOpen));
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

        public string ErrorText
        {
            get => errorText;
            set
            {
                errorText = value;
                OnPropertyChanged(nameof(ErrorText));
            }
        }

        public bool IsError
        {
            get => isError;
            set
            {
                if (isError == value) return;
                isError = value;
                OnPropertyChanged(nameof(IsError));
            }
        }

        public void Initialize()
        {
            notificationTimer = new Timer();
            notificationTimer.Elapsed += NotificationTimerOnElapsed;

            IsVisible = Visibility.Collapsed;
            IsNotificationOpen = false;
        }

        public void ErrorOccured(string errorMessage)
        {
            // Stopping before the restart gives a new message a full five seconds, even if an
            // earlier one is still showing.
            notificationTimer.Stop();
            IsNotificationOpen = true;
            ErrorText = errorMessage;
            IsError = true;
            notificationTimer.Interval = TimeSpan.FromSeconds(5).TotalMilliseconds;
            notificationTimer.Start();
        }

        public void DisplayMessage(string message)
        {
            notificationTimer.Stop();
            IsNotificationOpen = true;
            ErrorText = message;
            IsError = false;
            notificationTimer.Interval = TimeSpan.FromSeconds(5).TotalMilliseconds;
            notificationTimer.Start();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a synchronizing object
        /// is set, so this close notification comes from that thread. Stopping the timer also ends
        /// its automatic repeat.
        /// </summary>
        private void NotificationTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            IsNotificationOpen = false;
            notificationTimer.Stop();
        }
    }
}
