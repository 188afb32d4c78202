/*
 * Drives the tags tab for one source. Picking an existing tag or typing a new name sends an add or
 * set-location request to the server, then clears the picker or text on the UI thread. A source
 * may hold one location tag. Validate blocks a second one and reports the message through
 * INotifyDataErrorInfo under NewLocationTagName, along with HasErrors and a combined ErrorMessage.
 * Initialise must run first to supply the wall and service proxy, and SourceDefinition must be set
 * through SetSourceDefinitionAsync before any tag is picked.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using GalaSoft.MvvmLight.CommandWpf;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourceTagsViewModel : ViewModelBase, ISourceTagsViewModel, ISourcePropertyTabContent, INotifyDataErrorInfo
    {
        private readonly ITranslate translate;
        private readonly IWpfUiThreadService wpfUiThreadService;

        private ISourceDefinition sourceDefinition;
        private IServiceProxy serviceProxy;
        private bool isAddNewTagPopupOpen;
        private string newLocationTagName;
        private string newTagName;
        private ITag selectedExistingTag;
        private ITag selectedExistingLocationTag;
        private IWall wall;

        /// <summary>
        /// Holds error lists per property name. Only NewLocationTagName is ever added, so there is
        /// at most one entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> validationErrors =
            new ConcurrentDictionary<string, List<string>>();

        /// <summary>
        /// Empty until Initialise fills it with the translated one-location-per-source message.
        /// </summary>
        private string singleLocationTagValidationErrorMessage = string.Empty;

        public SourceTagsViewModel(ITranslate translate, IWpfUiThreadService wpfUiThreadService)
        {
            this.translate = translate;
            this.wpfUiThreadService = wpfUiThreadService;

            CloseAddTagsPopupCommand = new RelayCommand(() => IsAddNewTagPopupOpen = false, false);
            RemoveTagFromSourceDefinitionCommand = new RelayCommand<ITag>(async (t) => await OnRemoveTagFromSourceDefinitionCommandAsync(t), false);
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// True when any entry holds at least one message.
        /// </summary>
        public bool HasErrors => validationErrors.Any(kv => kv.Value != null && kv.Value.Count > 0);

        public RelayCommand CloseAddTagsPopupCommand { get; }

        public RelayCommand<ITag> RemoveTagFromSourceDefinitionCommand { get; }

        public IEnumerable<ITag> ExistingLocationTags => wall.ExistingLocationTags;

        public IEnumerable<ITag> ExistingTags => wall.ExistingTags;

        /// <summary>
        /// Rebuilt from validationErrors on every read.
        /// </summary>
        public string ErrorMessage => this.GenerateCombinedErrorMessage();

        public bool IsAddNewTagPopupOpen
        {
            get => isAddNewTagPopupOpen;
            set
            {
                if (isAddNewTagPopupOpen == value)
                {
                    return;
                }

                isAddNewTagPopupOpen = value;
                OnPropertyChanged(nameof(IsAddNewTagPopupOpen));
            }
        }

        public string Title { get; private set; }

        public ITag SelectedExistingTag
        {
            get => selectedExistingTag;
            set
            {
                // The static Equals also handles null on either side.
                if (Equals(selectedExistingTag, value))
                {
                    return;
                }

                selectedExistingTag = value;
                OnPropertyChanged(nameof(SelectedExistingTag));
                // Selecting a tag adds it at once. The add then clears the selection through the
                // field, so the picker acts as a one-shot action without running this setter
                // again.
                AddTagToSourceDefinition(selectedExistingTag);
            }
        }

        public ITag SelectedExistingLocationTag
        {
            get => selectedExistingLocationTag;
            set
            {
                if (Equals(selectedExistingLocationTag, value))
                {
                    return;
                }

                selectedExistingLocationTag = value;
                OnPropertyChanged(nameof(SelectedExistingLocationTag));
                SetLocationTagForSourceDefinition(selectedExistingLocationTag);
            }
        }

        public string NewTagName
        {
            get => newTagName;
            set
            {
                // Null or whitespace input is ignored, so no blank tag is added. After an add
                // request, the field is reset to empty directly.
                if (newTagName == value || string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                newTagName = value;
                OnPropertyChanged(nameof(NewTagName));
                AddTagToSourceDefinition(new Tag(newTagName, false));
            }
        }

        public string NewLocationTagName
        {
            get => newLocationTagName;
            set
            {
                if (newLocationTagName == value)
                {
                    return;
                }

                newLocationTagName = value;
                OnPropertyChanged(nameof(NewLocationTagName));
                // Clearing the location name drops any pending error and notifies that HasErrors
                // and ErrorMessage changed.
                if (string.IsNullOrWhiteSpace(newLocationTagName))
                {
                    validationErrors.Clear();
                    OnPropertyChanged(nameof(HasErrors));
                    OnPropertyChanged(nameof(ErrorMessage));
                    return;
                }

                // Typed location tags are built with the location flag set. Picked tags are passed
                // as they are.
                SetLocationTagForSourceDefinition(new Tag(newLocationTagName, true));
            }
        }

        public ISourceDefinition SourceDefinition
        {
            get => sourceDefinition;
            private set
            {
                // When the current value is null the check is false, so the assignment and
                // notification happen even if the new value is also null.
                if (sourceDefinition?.Equals(value) ?? false)
                {
                    return;
                }

                sourceDefinition = value;
                OnPropertyChanged(nameof(SourceDefinition));
            }
        }

        public void Initialise(IWall wall)
        {
            Title = translate.Element("Tagging", "0000", "Tags");
            serviceProxy = wall.Connection.ServiceInstance;
            this.wall = wall;
            ((INotifyPropertyChanged)wall).PropertyChanged += WallOnPropertyChanged;
            singleLocationTagValidationErrorMessage = translate.Element("SourceProperties", "0013", "Failed to add location tag, currently one per source. Please remove current tag if you want to add a new location.");
        }

        public async System.Threading.Tasks.Task SetSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            // The awaited task is already complete, so the definition is set before the returned
            // task finishes.
            await System.Threading.Tasks.Task.FromResult(true);
            this.SourceDefinition = sourceDefinition;
        }

        private void AddTagToSourceDefinition(ITag tag)
        {
            // Relies on the Tags collection's Contains, so a tag already on the source sends
            // nothing and leaves the picker and text as they are.
            if (SourceDefinition.Tags.Contains(tag))
            {
                return;
            }

            var request = new AddTagToSourceDefinitionRequest
            {
                TagName = tag.Name
            };
#pragma warning disable 4014
            // The request runs on the thread pool and is not awaited (warning 4014 is silenced),
            // so the picker and text are cleared without waiting for the server.
            System.Threading.Tasks.Task.Run(async () => await serviceProxy.AddTagToSourceDefinitionAsync(SourceDefinition.SourceDefinitionId, request));
#pragma warning restore 4014
            // Resetting the fields directly, with explicit notifications, avoids re-entering the
            // setters, which would start another add.
            wpfUiThreadService.RunOnUiThread(() =>
            {
                selectedExistingTag = null;
                OnPropertyChanged(nameof(SelectedExistingTag));
                newTagName = string.Empty;
                OnPropertyChanged(nameof(NewTagName));
            });
        }

        private void SetLocationTagForSourceDefinition(ITag tag)
        {
            // Picking the tag the source already has as its location does nothing.
            if (SourceDefinition.LocationTag?.Equals(tag) ?? false)
            {
                return;
            }

            // Validate reads the fields the calling setter has just set. Example: the source has
            // location A and the user types B. NewLocationTagName is non-empty, so an error is
            // recorded, the selection is cleared and no request is sent. The typed text stays.
            this.Validate();
            if (HasErrors)
            {
                wpfUiThreadService.RunOnUiThread(() =>
                {
                    selectedExistingLocationTag = null;
                    OnPropertyChanged(nameof(SelectedExistingLocationTag));
                });

                return;
            }

            var request = new SetLocationTagForSourceDefinitionRequest
            {
                TagName = tag.Name
            };
#pragma warning disable 4014
            System.Threading.Tasks.Task.Run(async () => await serviceProxy.SetLocationTagForSourceDefinitionAsync(SourceDefinition.SourceDefinitionId, request));
#pragma warning restore 4014
            wpfUiThreadService.RunOnUiThread(() =>
            {
                selectedExistingLocationTag = null;
                OnPropertyChanged(nameof(SelectedExistingLocationTag));
                newLocationTagName = string.Empty;
                OnPropertyChanged(nameof(NewLocationTagName));
            });
            // Clears without raising HasErrors, ErrorMessage or ErrorsChanged. Validate has
            // already cleared and notified on this path.
            validationErrors.Clear();
        }

        private async System.Threading.Tasks.Task OnRemoveTagFromSourceDefinitionCommandAsync(ITag tag)
        {
            if (SourceDefinition == null)
            {
                return;
            }

            // Location tags are removed by source id alone. The pending name is cleared and
            // validation is reset. ErrorsChanged then makes the bound control query GetErrors
            // again, which now finds nothing.
            if (tag.IsLocationTag)
            {
                await serviceProxy.RemoveLocationTagFromSourceDefinitionAsync(SourceDefinition.SourceDefinitionId);
                this.newLocationTagName = string.Empty;
                this.ResetValidation();
                this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(NewLocationTagName)));
                return;
            }

            var request = new RemoveTagFromSourceDefinitionRequest { TagName = tag.Name };
            await serviceProxy.RemoveTagFromSourceDefinitionAsync(SourceDefinition.SourceDefinitionId, request);
        }

        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            // Returns null for a property with no recorded errors.
            validationErrors.TryGetValue(propertyName, out var errors);
            return errors;
        }

        private void Validate()
        {
            // An error arises only when the source already has a location tag and the user has
            // picked or typed another one.
            if (SourceDefinition.LocationTag != null && (SelectedExistingLocationTag != null || !string.IsNullOrEmpty(NewLocationTagName)))
            {
                // TryAdd keeps an existing entry, so repeating the error does not duplicate the
                // message.
                validationErrors.TryAdd(nameof(NewLocationTagName), new List<string>() { this.singleLocationTagValidationErrorMessage });
                this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(NewLocationTagName)));
                OnPropertyChanged(nameof(HasErrors));
                OnPropertyChanged(nameof(ErrorMessage));
                return;
            }

            ResetValidation();
        }

        private void ResetValidation()
        {
            validationErrors.Clear();
            OnPropertyChanged(nameof(HasErrors));
            OnPropertyChanged(nameof(ErrorMessage));
        }

        private void WallOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Relays the wall's change notices for the two tag lists by matching the wall's
            // property names against this class's own names.
            if (e.PropertyName == nameof(ExistingTags))
            {
                OnPropertyChanged(nameof(ExistingTags));
            }
            else if (e.PropertyName == nameof(ExistingLocationTags))
            {
                OnPropertyChanged(nameof(ExistingLocationTags));
            }
        }

        /// <summary>
        /// Joins every message with newlines, with none before the first. Two messages m1 and m2
        /// give "m1\nm2", and no errors give an empty string.
        /// </summary>
        private string GenerateCombinedErrorMessage()
        {
            string combinedErrors = string.Empty;

            foreach (var kv in validationErrors)
            {
                foreach (var error in kv.Value)
                {
                    if (combinedErrors != string.Empty)
                    {
                        combinedErrors += "\n";
                    }
                    combinedErrors += error;
                }
            }

            return combinedErrors;
        }
    }
}
