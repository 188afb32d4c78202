/*
 * Collects the details of a new remote-connection source: alias, host address and password. The
 * host address is checked by the injected IUrlValidation as a remote-connection definition; its
 * errors are surfaced through ErrorsChanged and through GetErrors for HostAddress.
 * PassedValidation needs no validation errors, a non-empty alias and a non-empty host.
 * GetAndResetAddNewSourceDefinitionRequest copies the fields into a request and then resets them,
 * and Initialise does no work.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading.Tasks;
using Client.Common.ValidationRules;
using Client.Domain.Enums;
using Client.Mvvm;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class VncSourceInitialiserViewModel : ViewModelBase, IVncSourceInitialiserViewModel
    {
        private readonly IUrlValidation urlValidation;
        private string hostAddress;
        private string alias;
        private string password;
        private bool isGlobal;

        public VncSourceInitialiserViewModel(IUrlValidation urlValidation)
        {
            this.urlValidation = urlValidation;
            // Each validation change is re-raised as this object's ErrorsChanged, with the sender
            // and arguments the validator passes.
            urlValidation.SetUp((sender, e) => this.ErrorsChanged?.Invoke(sender, e));
            SupportsGlobalMedia = true;
            IsGlobal = true;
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
                // The password is optional; only the alias and host address are required.
                return !HasErrors &&
                       !string.IsNullOrEmpty(Alias) &&
                       !string.IsNullOrEmpty(HostAddress);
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
        
        public string HostAddress
        {
            get
            {
                return hostAddress;
            }
            set
            {
                hostAddress = value;

                // Validation runs on every assignment, including the empty string written by
                // Reset.
                urlValidation.Validate(value, "HostAddress", SourceDefinitionType.RemoteConnectionSourceDefinition, true);
                
                OnPropertyChanged(nameof(HostAddress));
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
                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public Task Initialise(IWall wall)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// The host name is passed exactly as typed, with no Uri parsing, so this cannot throw the
        /// way the web and stream editors can. Reset runs only after the request has been built.
        /// </summary>
        public AddNewSourceDefinitionRequest GetAndResetAddNewSourceDefinitionRequest()
        {
            NewRemoteConnectionSourceDetailsDto newRemoteConnectionSourceDetails;
            AddNewSourceDefinitionRequest newSourceRequest = new AddNewSourceDefinitionRequest
            {
                SourceDefinitionName = Alias,
                NewSourceType = NewSourceType.RemoteConnection,
                NewRemoteConnectionSourceDetails = (newRemoteConnectionSourceDetails = new NewRemoteConnectionSourceDetailsDto
                {
                    HostName = HostAddress,
                    Password = Password,
                }),
                IsGlobal = this.IsGlobal,
                DeleteOnLastWindowClose = false,
            };

            Reset();
            return newSourceRequest;
        }

        public void Reset()
        {
            Alias = string.Empty;
            HostAddress = string.Empty;
            Password = string.Empty;
            // IsGlobal returns to true, its constructor default.
            IsGlobal = true;
        }

        /// <summary>
        /// Only HostAddress reports errors; any other name, including null, gets null.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName != null && propertyName == "HostAddress")
            {
                return urlValidation.GetErrors();
            }

            return null;
        }
    }
}
