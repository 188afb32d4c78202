/*
 * Collects the alias, address and global flag for a new web source. The address is checked by the
 * injected IUrlValidation as a web source definition, and its errors are exposed through
 * ErrorsChanged and through GetErrors for Url. PassedValidation needs no URL errors and a
 * non-empty alias and URL. GetAndResetAddNewSourceDefinitionRequest turns the URL into a Uri,
 * builds the request and resets the form.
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
    public class WebSourceInitialiserViewModel : ViewModelBase, IWebSourceInitialiserViewModel
    {
        private readonly IUrlValidation urlValidation;
        private string url;
        private string alias;
        private bool isGlobal;

        public WebSourceInitialiserViewModel(IUrlValidation urlValidation)
        {
            this.urlValidation = urlValidation;
            // Each validation change is re-raised as this object's ErrorsChanged, with the sender
            // and arguments the validator passes.
            urlValidation.SetUp((sender, e) => this.ErrorsChanged?.Invoke(sender, e));
            this.SupportsGlobalMedia = true;
            // The field is set directly, so no IsGlobal change notification is raised during
            // construction.
            this.isGlobal = true;
        }
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors
        {
            get
            {
                return urlValidation.HasErrors;
            }
        }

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

        public bool PassedValidation
        {
            get
            {
                return !HasErrors &&
                       !string.IsNullOrEmpty(Alias) &&
                       !string.IsNullOrEmpty(Url);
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
                return url;
            }
            set
            {
                url = value;

                // Validation runs on every assignment, including the empty string written by
                // Reset.
                urlValidation.Validate(value, "Url", SourceDefinitionType.WebSourceDefinition, true);

                OnPropertyChanged(nameof(Url));
            }
        }

        public Task Initialise(IWall wall)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// new Uri(Url) throws UriFormatException for a relative or malformed address, so this
        /// should only be called once PassedValidation holds. The request is complete before Reset
        /// clears the fields.
        /// </summary>
        public AddNewSourceDefinitionRequest GetAndResetAddNewSourceDefinitionRequest()
        {
            NewWebSourceDetailsDto newWebSourceDetails;

            AddNewSourceDefinitionRequest newSourceRequest = new AddNewSourceDefinitionRequest
            {
                SourceDefinitionName = Alias,
                NewSourceType = NewSourceType.WebSource,
                NewWebSourceDetails = (newWebSourceDetails = new NewWebSourceDetailsDto
                {
                    SiteAddress = new Uri(Url)
                }),
                IsGlobal = IsGlobal,
                DeleteOnLastWindowClose = false
            };

            Reset();
            return newSourceRequest;
        }

        public void Reset()
        {
            Alias = string.Empty;
            Url = string.Empty;
            IsGlobal = true;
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
    }
}
