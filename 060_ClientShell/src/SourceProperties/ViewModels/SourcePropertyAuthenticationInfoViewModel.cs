/*
 * Wraps an authentication source property (a username and a password) for binding, and keeps the
 * wrapped model in step with two flags: whether a password may be entered, which needs a non-empty
 * username, and whether a password is configured. Initialise seeds the baseline username and both
 * flags from the model. SetSourcePropertyCompleted makes the current username the new baseline and
 * blanks the password text. The clear command asks for confirmation in a message box whose texts
 * come from SetPasswordMessageBoxText, then empties both credentials and resets both flags.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.CommandWpf;
using Server.WebAPI.Interface.Models.SourceProperties;
using Core.Utility;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyAuthenticationInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyAuthenticationInfo>
    {
        /// <summary>
        /// Username as last loaded or committed; typing back to exactly this value raises no
        /// PropertyValue change.
        /// </summary>
        private string originalUsername;
        private bool passwordEnabled;
        private bool passwordConfigured;

        private string messageboxBody;
        private string messageboxHeader;

        public ICommand ClearAuthenticationCommand { get; private set; }
        public string PropertyValue
        {
            get { return SourcePropertyInfo.Username; }
            set
            {
                if (SourcePropertyInfo.Username == value)
                {
                    return;
                }

                // PasswordEnabled follows the new username before it is stored, e.g. erasing the
                // username to "" disables password entry.
                PasswordEnabled = !ValueGuard.IsNullOrEmpty(value);
                SourcePropertyInfo.Username = value;

                // Reverting to the baseline username still updates the model and PasswordEnabled,
                // but raises no PropertyValue notification.
                if (originalUsername == value)
                {
                    return;
                }
                
                OnPropertyChanged("PropertyValue");
            }
        }

        public string Password
        {
            get { return SourcePropertyInfo.Password; }
            set
            {
                if (SourcePropertyInfo.Password == value)
                {
                    return;
                }

                SourcePropertyInfo.Password = value;
                // Any non-empty password text marks the password as configured, which in turn
                // enables the clear button.
                PasswordConfigured = !ValueGuard.IsNullOrEmpty(value);
                // notify both as password must be entered in order to set the property..
                OnPropertyChanged("Password");
                OnPropertyChanged("PropertyValue");
            }
        }

        public bool PasswordEnabled
        {
            get { return passwordEnabled; }
            set
            {
                if (passwordEnabled == value)
                {
                    return;
                }

                passwordEnabled = value;
                OnPropertyChanged("PasswordEnabled");
            }
        }

        public bool PasswordConfigured
        {
            get { return passwordConfigured; }
            set
            {
                if (passwordConfigured == value)
                {
                    return;
                }

                passwordConfigured = value;
                OnPropertyChanged("PasswordConfigured");
                // EnableClearButton is computed from this flag, so it is announced here too.
                OnPropertyChanged("EnableClearButton");
            }
        }

        public bool EnableClearButton
        {
            // True only when a password is configured and the property is editable.
            get { return PasswordConfigured && !IsReadOnly; }
        }

        /// <summary>
        /// Writes the model directly instead of going through the Password setter, so
        /// PasswordConfigured and the clear button keep their state while the shown password is
        /// blanked.
        /// </summary>
        public override void SetSourcePropertyCompleted()
        {
            originalUsername = PropertyValue;
            // do not show password
            SourcePropertyInfo.Password = String.Empty;
            OnPropertyChanged("Password");
        }

        /// <summary>
        /// Both texts must be non-empty and not whitespace; both checks run before either field is
        /// assigned, so one bad argument leaves both old texts in place.
        /// </summary>
        public void SetPasswordMessageBoxText(string messageboxBody, string messageboxHeader)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(messageboxBody, "messageboxBody");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(messageboxHeader, "messageboxHeader");

            this.messageboxBody = messageboxBody;
            this.messageboxHeader = messageboxHeader;
        }

        protected override void Initialise(SourcePropertyAuthenticationInfo sourcePropertyAuthenticationInfo)
        {
            base.Initialise(sourcePropertyAuthenticationInfo);

            originalUsername = sourcePropertyAuthenticationInfo.Username;

            PasswordEnabled = !ValueGuard.IsNullOrEmpty(originalUsername);
            ClearAuthenticationCommand = new RelayCommand(OnClearAuthentication);
            // Taken from the model's IsPasswordConfigured flag, not from the Password text.
            PasswordConfigured = sourcePropertyAuthenticationInfo.IsPasswordConfigured;
        }

        /// <summary>
        /// Bypasses the setters and raises the changes itself, so PropertyValue is announced even
        /// when the cleared username equals the baseline.
        /// </summary>
        private void OnClearAuthentication()
        {
            // With YesNo buttons, only an explicit No cancels.
            if (MessageBox.Show(messageboxBody, messageboxHeader, MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }

            SourcePropertyInfo.Password = String.Empty;
            SourcePropertyInfo.Username = String.Empty;
            PasswordEnabled = false;
            PasswordConfigured = false;
            OnPropertyChanged("Password");
            OnPropertyChanged("PropertyValue");
        }
    }
}
