/*
 * Collects the details of a new stream source: alias, URL, optional username and password, and an
 * AES mode and key. The URL is checked by the injected IUrlValidation; its change callback is
 * forwarded as ErrorsChanged, and GetErrors returns its errors for the Url property. A URL
 * containing "@" is treated as carrying its own credentials: the tooltip appears, and the request
 * sends an empty username and password. PassedValidation combines the URL errors with the alias,
 * URL, credential and key checks, and GetAndResetAddNewSourceDefinitionRequest builds the request
 * and then resets the fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading.Tasks;
using Client.Common.ValidationRules;
using Client.Domain.Enums;
using Client.Mvvm;
using Client.WallController;
using Core.Language.Interface.Language;
using Core.Utility;
using Client.ServiceReference.WebAPI.WallServer;
using Shared.Data.Enums;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class SqxSourceInitialiserViewModel : ViewModelBase, ISqxSourceInitialiserViewModel
    {
        private readonly IUrlValidation urlValidation;
        private string url;
        private string alias;
        private bool isGlobal;
        private string username;
        private string password;
        private bool authenticationInURL;
        private string authenticationTooltip;
        private AesEncryptionMode aesMode;
        private string aesKey;

        public SqxSourceInitialiserViewModel(ITranslate translate, IUrlValidation urlValidation)
        {
            this.urlValidation = urlValidation;
            // Each validation change is re-raised as this object's ErrorsChanged, with the sender
            // and arguments the validator passes.
            urlValidation.SetUp((sender, e) => ErrorsChanged?.Invoke(sender, e));
            SupportsGlobalMedia = true;
            IsGlobal = true;
            // The tooltip text is translated once here; AuthenticationTooltip only decides whether
            // to return it.
            authenticationTooltip = translate.Element("AddNewSourceControl", "0018", "Authentication variables already defined in URL, please remove to enable controls.");               
        }
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public bool SupportsGlobalMedia { get; set; }
        public bool IsGlobal
        {
            get
            {
                return isGlobal;
            }
            set
            {
                isGlobal = value;
                OnPropertyChanged(nameof(IsGlobal));
            }
        }

        public bool HasErrors
        {
            get
            {
                return urlValidation.HasErrors;
            }
        }

        public bool PassedValidation
        {
            get
            {
                // The checks short-circuit from left to right, so EncryptionKeyValid runs only
                // after the URL, alias and credential checks pass.
                return !HasErrors &&
                       !string.IsNullOrEmpty(Alias) &&
                       !string.IsNullOrEmpty(Url) &&
                       AuthenticationValid() &&
                       EncryptionKeyValid();
            }
        }

        public string Alias
        {
            get
            {
                return alias;
            }

            set
            {
                alias = value;
                OnPropertyChanged(nameof(Alias));
            }
        }

        public string Url
        {
            get
            {
                return this.url;
            }

            set
            {
                this.url = value;
                // Validation runs on every assignment, including the empty string written by
                // Reset. Url must not be null, because Contains is called on it next.
                this.urlValidation.Validate(value, "Url", SourceDefinitionType.SQ_D_Source, true);

                AuthenticationInURL = value.Contains("@");

                OnPropertyChanged(nameof(Url));
            }
        }

        public string Username
        {
            get
            {
                return username;
            }

            set
            {
                if (username == value)
                {
                    return;
                }

                username = value;
                OnPropertyChanged(nameof(Username));
            }
        }
        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                if (password == value)
                {
                    return;
                }

                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public bool AuthenticationInURL
        {
            get
            {
                return authenticationInURL;
            }
            set
            {
                if (authenticationInURL == value)
                {
                    return;
                }

                authenticationInURL = value;
                // The tooltip is derived from this flag, so both properties are announced
                // together.
                OnPropertyChanged(nameof(AuthenticationTooltip));
                OnPropertyChanged(nameof(AuthenticationInURL));
            }
        }

        public string AuthenticationTooltip
        {
            get
            {
                // Returning null hides the tooltip when the URL carries no credentials.
                if (!AuthenticationInURL)
                {
                    return null;
                }

                return authenticationTooltip;
            }
        }

        

        public AesEncryptionMode AesMode
        {
            get
            {
                return aesMode;
            }

            set
            {
                if (aesMode == value)
                {
                    return;
                }

                aesMode = value;
                OnPropertyChanged(nameof(AesMode));
            }
        }

        public string AesKey
        {
            get
            {
                return aesKey;
            }

            set
            {
                if (aesKey == value)
                {
                    return;
                }

                aesKey = value;
                OnPropertyChanged(nameof(AesKey));
            }
        }

        /// <summary>
        /// Clears the credentials and encryption settings but leaves Alias, Url and IsGlobal as
        /// they are; Reset clears those.
        /// </summary>
        public Task Initialise(IWall wall)
        {
            AuthenticationInURL = false;
            Password = string.Empty;
            Username = string.Empty;
            AesMode = AesEncryptionMode.None;
            AesKey = string.Empty;
            return Task.FromResult(true);
        }

        /// <summary>
        /// new Uri(Url) throws UriFormatException for a relative or malformed URL, so this should
        /// only be called once PassedValidation holds. Credentials are sent empty when the URL
        /// already contains them, and Reset runs only after the request has been built.
        /// </summary>
        public AddNewSourceDefinitionRequest GetAndResetAddNewSourceDefinitionRequest()
        {
            NewStreamSourceDetailsDto newStreamSourceDetails;
            AddNewSourceDefinitionRequest newSourceRequest = new AddNewSourceDefinitionRequest
            {
                SourceDefinitionName = this.Alias,
                NewSourceType = NewSourceType.StreamSource,
                NewStreamSourceDetails = (newStreamSourceDetails = new NewStreamSourceDetailsDto
                {
                    StreamAddress = new Uri(Url),
                    Password = AuthenticationInURL ? String.Empty : Password,
                    Username = AuthenticationInURL ? String.Empty : Username
                }),
                IsGlobal = IsGlobal,
                DeleteOnLastWindowClose = false,
            };

            Reset();
            return newSourceRequest;
        }

        public void Reset()
        {
            Alias = string.Empty;
            // Assigning an empty Url re-runs validation and sets AuthenticationInURL to false
            // through the Url setter. AesMode and AesKey are left for Initialise to clear.
            Url = string.Empty;
            IsGlobal = true;
            Password = string.Empty;
            Username = string.Empty;
        }

        /// <summary>
        /// Only Url reports errors; any other name, including null, gets null.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName != null && propertyName == "Url")
            {
                return urlValidation.GetErrors();
            }

            return null;
        }
        
        /// <summary>
        /// Passes when both fields are empty, when both are set, or when there is a username
        /// without a password; only a password without a username fails. For example, Username "op"
        /// with an empty Password passes, while Password "x" with an empty Username fails.
        /// </summary>
        private bool AuthenticationValid()
        {
            if (ValueGuard.IsNullOrEmpty(this.Password) && ValueGuard.IsNullOrEmpty(this.Username))
            {
                return true;
            }

            if (!ValueGuard.IsNullOrEmpty(this.Password) && !ValueGuard.IsNullOrEmpty(this.Username))
            {
                return true;
            }

            if (!ValueGuard.IsNullOrEmpty(this.Password) && ValueGuard.IsNullOrEmpty(this.Username))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The key must be exactly 47 characters for AES128 and 95 for AES256. Any other mode,
        /// including None, accepts any key. AesKey must not be null when an AES mode is chosen,
        /// because its Length is read.
        /// </summary>
        private bool EncryptionKeyValid()
        {
            if (this.AesMode == AesEncryptionMode.AES128 && this.AesKey.Length != 47)
            {
                return false;
            }
            if (this.AesMode == AesEncryptionMode.AES256 && this.AesKey.Length != 95)
            {
                return false;
            }

            return true;
        }
    }
}
