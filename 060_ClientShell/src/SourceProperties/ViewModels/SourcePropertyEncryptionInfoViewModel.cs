/*
 * Drives the encryption setting of a source property: a mode chosen from an enum list and a
 * colon-separated hex key. It reports key problems through INotifyDataErrorInfo, and only for
 * Password. Changing the mode clears the key and, for any non-zero mode, immediately flags that a
 * key is required. Setting a key checks its format and byte count against the mode before storing
 * it. The protected Initialise sets up the flags, the selection and the clear command. The public
 * Initialise stores the translator that later error texts rely on. Clearing asks for confirmation
 * with texts supplied through SetEncryptionMessageBoxText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Core.Language.Interface.Language;
using GalaSoft.MvvmLight.CommandWpf;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyEncryptionInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyEncryptionInfo>, INotifyDataErrorInfo
    {
        private Server.WebAPI.Interface.Models.SourceProperties.EnumContainer selectedEnum;
        private bool passwordEnabled;
        private bool passwordConfigured;
        private string messageboxBody;
        private string messageboxHeader;
        private ITranslate translate;
        /// <summary>
        /// Holds the current Password errors in ShortenError. HasErrors, ErrorMessage and GetErrors
        /// all read from it.
        /// </summary>
        private Client.Domain.Models.SourcePropertyValidationModel validation;

        public SourcePropertyEncryptionInfoViewModel()
        {
            this.validation = new Client.Domain.Models.SourcePropertyValidationModel();
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public ICommand ClearEncryptionCommand { get; private set; }

        public List<Server.WebAPI.Interface.Models.SourceProperties.EnumContainer> EnumList
        {
            get { return this.SourcePropertyInfo.EnumList; }
        }

        public bool HasErrors => this.validation.HasErrors;

        /// <summary>
        /// Recomputed on every read by joining the errors with line breaks, so it only changes in
        /// the UI when ErrorMessage is explicitly re-announced.
        /// </summary>
        public string ErrorMessage => this.GenerateCombinedErrorMessage();

        public int PropertyValue
        {
            get { return this.SourcePropertyInfo.PropertyValue; }
            set
            {
                // Any real mode change discards the entered key and its configured state before
                // the new mode is stored, because a key only fits the mode it was validated for.
                if (this.SourcePropertyInfo.PropertyValue == value)
                    return;
                this.SourcePropertyInfo.Password = string.Empty;
                this.PasswordConfigured = false;
                this.ValidationReset();
                this.SourcePropertyInfo.PropertyValue = value;
                // Zero means no encryption, so the key box is enabled only for a non-zero mode on
                // an editable property.
                this.PasswordEnabled = value != 0 && !this.IsReadOnly;
                this.OnPropertyChanged(nameof(Password));
                // The password was cleared just above, so for any non-zero mode
                // ValidateKeyRequired adds the key-required error. When validation then reports
                // errors, the PropertyValue notification is skipped.
                if (value != 0)
                {
                    this.ValidateKeyRequired();
                    if (this.validation.HasErrors)
                        return;
                }

                this.OnPropertyChanged(nameof(PropertyValue));
            }
        }

        public Server.WebAPI.Interface.Models.SourceProperties.EnumContainer SelectedEnum
        {
            get { return this.selectedEnum; }
            set
            {
                if (this.selectedEnum == value)
                    return;
                this.selectedEnum = value;
                // A null selection leaves the mode unchanged. A different value goes through the
                // PropertyValue setter, so choosing a new mode clears the key just as a direct
                // edit would.
                if (this.selectedEnum != null && this.selectedEnum.Value != this.PropertyValue)
                    this.PropertyValue = this.selectedEnum.Value;
                this.OnPropertyChanged(nameof(SelectedEnum));
            }
        }

        public string Password
        {
            get { return this.SourcePropertyInfo.Password; }
            set
            {
                if (this.SourcePropertyInfo.Password == value)
                    return;
                // Empty keys and keys entered while the mode is zero skip format checks. They
                // reach the store path below, and an empty key marks the password as not
                // configured.
                if (!global::Core.Utility.ValueGuard.IsNullOrEmpty(value) && this.PropertyValue != 0)
                {
                    string error = this.ValidateEncryptionKey(value, (Shared.Data.Enums.AesEncryptionMode)this.PropertyValue);
                    if (!global::Core.Utility.ValueGuard.IsNullOrEmpty(error))
                    {
                        this.validation.Reset();
                        this.validation.ShortenError.Add(error);
                        this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(Password)));
                        this.OnPropertyChanged(nameof(HasErrors));
                        this.OnPropertyChanged(nameof(ErrorMessage));
                        // A rejected key is not stored. The model keeps its previous Password and
                        // only the error is shown.
                        return;
                    }
                }

                this.ValidationReset();
                this.SourcePropertyInfo.Password = value;
                this.PasswordConfigured = !global::Core.Utility.ValueGuard.IsNullOrEmpty(value);
                this.OnPropertyChanged(nameof(Password));
                // PropertyValue is re-announced here so its bindings refresh after a key error has
                // been cleared.
                this.OnPropertyChanged(nameof(PropertyValue));
            }
        }

        public bool PasswordEnabled
        {
            get { return this.passwordEnabled; }
            set
            {
                if (this.passwordEnabled == value)
                    return;
                this.passwordEnabled = value;
                this.OnPropertyChanged(nameof(PasswordEnabled));
            }
        }

        public bool PasswordConfigured
        {
            get { return this.passwordConfigured; }
            set
            {
                if (this.passwordConfigured == value)
                    return;
                this.passwordConfigured = value;
                this.OnPropertyChanged(nameof(PasswordConfigured));
                this.OnPropertyChanged(nameof(EnableClearButton));
            }
        }

        public bool EnableClearButton
        {
            // Re-announced by the PasswordConfigured setter. It is not re-announced when
            // IsReadOnly changes.
            get { return this.PasswordConfigured && !this.IsReadOnly; }
        }

        /// <summary>
        /// Renames each entry in place to its translated text, using the current name as both key
        /// and fallback. It also keeps the translator for the validation messages.
        /// </summary>
        public void Initialise(ITranslate translateParam)
        {
            this.translate = translateParam;
            foreach (EnumContainer enumContainer in this.EnumList)
            {
                enumContainer.Name = this.translate.Element("SourcePropertiesEnumDropDowns", enumContainer.Name, enumContainer.Name);
            }
        }

        /// <summary>
        /// Both texts are checked with ValueGuard before being stored. They are later shown by
        /// OnClearEncryption, which uses whatever values are stored at that time.
        /// </summary>
        public void SetEncryptionMessageBoxText(string messageboxBodyString, string messageboxHeaderString)
        {
            global::Core.Utility.ValueGuard.ThrowIfNullEmptyOrWhitespace(messageboxBodyString, nameof(messageboxBody));
            global::Core.Utility.ValueGuard.ThrowIfNullEmptyOrWhitespace(messageboxHeaderString, nameof(messageboxHeader));
            this.messageboxBody = messageboxBodyString;
            this.messageboxHeader = messageboxHeaderString;
        }

        /// <summary>
        /// Drops the in-memory key once the property has been applied and notifies so the bound
        /// password field empties.
        /// </summary>
        public override void SetSourcePropertyCompleted()
        {
            this.SourcePropertyInfo.Password = string.Empty;
            this.OnPropertyChanged(nameof(Password));
        }

        protected override void Initialise(SourcePropertyEncryptionInfo sourcePropertyEncryptionInfo)
        {
            base.Initialise(sourcePropertyEncryptionInfo);
            this.PasswordEnabled = sourcePropertyEncryptionInfo.PropertyValue != 0 && !this.IsReadOnly;
            this.PasswordConfigured = sourcePropertyEncryptionInfo.IsPasswordConfigured;

            if (sourcePropertyEncryptionInfo.EnumList != null)
            {
                // The field is written directly rather than through SelectedEnum, so no setter
                // logic runs and no notification is raised. Find returns null when no entry has
                // the current value.
                this.selectedEnum = sourcePropertyEncryptionInfo.EnumList.Find(e => e.Value == sourcePropertyEncryptionInfo.PropertyValue);
            }

            // The command exists only after this method runs, so ClearEncryptionCommand is null
            // before then.
            this.ClearEncryptionCommand = new RelayCommand(this.OnClearEncryption);
        }

        private void OnClearEncryption()
        {
            // Answering No leaves everything unchanged. Any other result goes on to clear the mode
            // and key.
            if (MessageBox.Show(this.messageboxBody, this.messageboxHeader, MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                MessageBoxResult.No)
                return;
            this.ValidationReset();
            this.SourcePropertyInfo.Password = string.Empty;
            // The model is set to zero directly, bypassing the PropertyValue setter, so no
            // key-required check runs during a clear.
            this.SourcePropertyInfo.PropertyValue = 0;
            if (this.EnumList != null && this.EnumList.Count > 0)
            {
                // The model already holds 0 at this point, so the SelectedEnum setter does not
                // call PropertyValue again. If no entry has value 0, the selection becomes null.
                this.SelectedEnum = this.EnumList.Find(e => e.Value == 0);
            }

            this.PasswordEnabled = false;
            this.PasswordConfigured = false;
            this.OnPropertyChanged(nameof(Password));
            this.OnPropertyChanged(nameof(PropertyValue));
        }

        /// <summary>
        /// Only Password carries errors. Any other property name gets null.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (!(propertyName == nameof(Password)))
                return null;
            return this.validation.ShortenError;
        }

        private void ValidationReset()
        {
            // Clears the stored errors and tells bindings that Password errors, HasErrors and
            // ErrorMessage may have changed, even when there were no errors before.
            this.validation?.Reset();
            this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(Password)));
            this.OnPropertyChanged(nameof(HasErrors));
            this.OnPropertyChanged(nameof(ErrorMessage));
        }

        private string GenerateCombinedErrorMessage()
        {
            string combinedErrorMessage = string.Empty;
            foreach (var error in this.validation.ShortenError)
            {
                // A separator is added only before the second and later errors. For example,
                // errors "a" and "b" give "a\nb", and no errors give an empty string.
                if (combinedErrorMessage != string.Empty) combinedErrorMessage += "\n";
                combinedErrorMessage += error;
            }

            return combinedErrorMessage;
        }

        private void ValidateKeyRequired()
        {
            if (this.PropertyValue != 0 && global::Core.Utility.ValueGuard.IsNullOrEmpty(this.SourcePropertyInfo.Password))
            {
                // Mode 16 is labelled "AES 128", 32 is labelled "AES 256", and any other non-zero
                // value gets the generic word "encryption". The label is also passed into the
                // translated text.
                string encryptionLabel = this.PropertyValue == 16 ? "AES 128" : (this.PropertyValue == 32 ? "AES 256" : "encryption");
                this.validation.Reset();
                // Replaces any earlier error, so at most this one message is held afterwards.
                this.validation.ShortenError.Add(translate?.Element("SourceProperties", "EncryptionKeyRequired", $"Encryption key is required for {encryptionLabel}.", encryptionLabel) ?? $"Encryption key is required for {encryptionLabel}.");
                this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(Password)));
                this.OnPropertyChanged(nameof(HasErrors));
                this.OnPropertyChanged(nameof(ErrorMessage));
            }
        }

        private bool IsValidHexString(string value)
        {
            if (global::Core.Utility.ValueGuard.IsNullOrEmpty(value))
                return false;

            // Accepts only hex digits in either case and colons. Grouping is checked by
            // ValidateEncryptionKey afterwards.
            return value.All(c => (c >= '0' && c <= '9') ||
                                  (c >= 'A' && c <= 'F') ||
                                  (c >= 'a' && c <= 'f') ||
                                  c == ':');
        }

        private string ValidateEncryptionKey(string key, Shared.Data.Enums.AesEncryptionMode encryptionMode)
        {
            if (global::Core.Utility.ValueGuard.IsNullOrEmpty(key))
                return null;

            if (!this.IsValidHexString(key))
            {
                return translate?.Element("SourceProperties", "EncryptionKeyInvalidFormat", "Encryption key is not the right length or in a valid hexadecimal format.");
            }

            // Each colon-separated part must be exactly two characters. For example, "0a:1b" gives
            // two bytes, "0a1b" fails as one four-character part, and "0a::1b" fails on its empty
            // middle part.
            string[] bytes = key.Split(':');
            foreach (string byteStr in bytes)
            {
                if (byteStr.Length != 2)
                {
                    return translate?.Element("SourceProperties", "EncryptionKeyInvalidFormat", "Encryption key is not the right length or in a valid hexadecimal format.");
                }
            }

            int expectedByteCount;
            switch (encryptionMode)
            {
                case Shared.Data.Enums.AesEncryptionMode.AES128:
                    expectedByteCount = 16;
                    break;
                case Shared.Data.Enums.AesEncryptionMode.AES256:
                    expectedByteCount = 32;
                    break;
                // Modes other than AES128 and AES256 accept any number of byte pairs.
                default:
                    expectedByteCount = 0;
                    break;
            }

            // For AES128, 16 pairs written as "00:11:…:ff" pass, while 15 or 17 pairs fail with
            // the same format message.
            if (expectedByteCount > 0 && bytes.Length != expectedByteCount)
            {
                return translate?.Element("SourceProperties", "EncryptionKeyInvalidFormat", "Encryption key is not the right length or in a valid hexadecimal format.");
            }

            return null;
        }
    }
}
