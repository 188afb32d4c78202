/*
 * Edits a password property. It keeps only a newly typed password, which
 * SetSourcePropertyCompleted blanks after saving, and separately tracks whether a password is
 * configured on the source. The clear command asks for confirmation in a message box that uses the
 * text given to SetPasswordMessageBoxText. A confirmed clear leaves an empty password and
 * PasswordConfigured false.
 */
using System.Windows;
using System.Windows.Input;
using Client.Mvvm.Commands;
using Core.Utility;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyPasswordInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyPasswordInfo>
    {
        /// <summary>
        /// Seeded from IsPasswordConfigured in Initialise, set true by typing a password, and set
        /// false by a confirmed clear.
        /// </summary>
        private bool passwordConfigured;
        private string messageboxBody;
        private string messageboxHeader;

        /// <summary>
        /// Gets the clear authentication command.
        /// </summary>
        public ICommand ClearAuthenticationCommand { get; private set; }

        /// <summary>
        /// Gets a value indicating whether enable the clear button.
        /// </summary>
        public bool EnableClearButton => PasswordConfigured && !IsReadOnly;

        public string Password
        {
            get => SourcePropertyInfo.Password;
            set
            {
                // Empty or whitespace-only input is ignored, so the user cannot blank the password
                // by typing. Only OnClearAuthentication and SetSourcePropertyCompleted set it to
                // empty.
                if (SourcePropertyInfo.Password == value || string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                SourcePropertyInfo.Password = value;
                PasswordConfigured = !ValueGuard.IsNullOrEmpty(value);
                OnPropertyChanged();
                // PropertyValue just returns Password, so both change notifications are raised.
                OnPropertyChanged(nameof(PropertyValue));
            }
        }

        public string PropertyValue => Password;

        public bool PasswordConfigured
        {
            get => passwordConfigured;
            set
            {
                if (passwordConfigured == value)
                {
                    return;
                }

                passwordConfigured = value;
                OnPropertyChanged();
                // EnableClearButton depends on this flag, so its binding must refresh too.
                OnPropertyChanged(nameof(EnableClearButton));
            }
        }

        public override void SetSourcePropertyCompleted()
        {
            // Only the typed text is blanked; PasswordConfigured is left as it was, so the clear
            // button stays enabled after a save.
            SourcePropertyInfo.Password = string.Empty;
            OnPropertyChanged(nameof(Password));
        }

        public void SetPasswordMessageBoxText(string messageboxBody, string messageboxHeader)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(messageboxBody, nameof(messageboxBody));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(messageboxHeader, nameof(messageboxHeader));
            this.messageboxBody = messageboxBody;
            this.messageboxHeader = messageboxHeader;
        }

        protected override void Initialise(SourcePropertyPasswordInfo sourcePropertyAuthenticationInfo)
        {
            base.Initialise(sourcePropertyAuthenticationInfo);
            // The command exists only after Initialise, so ClearAuthenticationCommand is null
            // before then.
            ClearAuthenticationCommand = new RelayCommand(OnClearAuthentication);
            PasswordConfigured = sourcePropertyAuthenticationInfo.IsPasswordConfigured;
        }

        /// <summary>
        /// Perform the clear authentication action. This will mark the source property for deletion i.e. cause the stored password to be cleared on this source.
        /// </summary>
        private void OnClearAuthentication()
        {
            var result = MessageBox.Show(messageboxBody, messageboxHeader, MessageBoxButton.YesNo, MessageBoxImage.Question);
            // With Yes and No as the only buttons, any result other than No goes on to clear.
            if (result == MessageBoxResult.No)
            {
                return;
            }

            // The field is written directly because the Password setter rejects empty strings.
            SourcePropertyInfo.Password = string.Empty;
            PasswordConfigured = false;
            OnPropertyChanged(nameof(Password));
            OnPropertyChanged(nameof(PropertyValue));
        }
    }
}
