/*
 * Runs the save-as popup that stores the wall's current layout under a new name, either on the
 * server or as a .dplx file in a chosen directory. Initialise must be called with the wall before
 * saving: it keeps the service proxy, hooks the wall's closing event, initialises the directory
 * selector and restores the last server/local choice from user settings on a background task. The
 * name is validated each time it is set and its errors are exposed through INotifyDataErrorInfo.
 * SaveCommand needs a non-blank, error-free name and, for a local save, an existing directory.
 * Declining an overwrite keeps the popup open; a finished save clears the name and closes it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO.Abstractions;
using System.Threading.Tasks;
using System.Windows;
using Client.ServiceReference;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallController.Layouts.Services;
using Client.WallController.ValidationRules;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;

namespace Client.WallController.Layouts.ViewModels
{
    public class SaveLayoutViewModel : ViewModelBase, INotifyDataErrorInfo, ISaveLayoutViewModel
    {
        private const string LayoutFileExt = ".dplx";
        private readonly IFilenameValidation filenameValidation;
        private readonly IFileSystem fileSystem;
        private readonly ILocalLayoutSavingService localLayoutSavingService;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IUserSettings userSettings;
        /// <summary>
        /// These are lazy, so the text is translated only when an overwrite prompt is first shown.
        /// </summary>
        private readonly Lazy<string> overwriteLayoutPromptMessage;
        private readonly Lazy<string> overwriteLayoutPromptHeader;
        private string layoutName;
        private bool isPopupOpen;
        private bool isServerLayout;
        private IServiceProxy serviceProxy;
        private IWall wall;

        public SaveLayoutViewModel(
            IFilenameValidation filenameValidation,
            IFileSystem fileSystem,
            ILocalLayoutDirectorySelectorViewModel localLayoutDirectorySelectorViewModel,
            ILocalLayoutSavingService localLayoutSavingService,
            IMessageBoxWrapper messageBoxWrapper,
            ITranslate translate,
            IUserSettings userSettings)
        {
            this.filenameValidation = filenameValidation;
            this.fileSystem = fileSystem;
            this.localLayoutSavingService = localLayoutSavingService;
            this.messageBoxWrapper = messageBoxWrapper;
            this.userSettings = userSettings;

            this.filenameValidation.SetErrorChangeCallback(ErrorsChanged);

            LocalLayoutDirectorySelectorViewModel = localLayoutDirectorySelectorViewModel;
            // The directory selector can ask for the popup to reopen; this handler is removed when
            // the wall closes.
            LocalLayoutDirectorySelectorViewModel.ReopenPopup += OnReopenPopup;

            CancelCommand = new RelayCommand(OnCancelCommand);
            SaveCommand = new RelayCommand(async () => await OnSaveLayoutCommandAsync(), CanLayoutBeSaved);

            overwriteLayoutPromptHeader = new Lazy<string>(()
                 => translate.Element("LayoutTab", "0012", "Overwrite Existing Layout File"));

            overwriteLayoutPromptMessage = new Lazy<string>(()
                => translate.Element("LayoutTab", "0011", "Overwrite Existing Layout File?"));
        }

        private void OnReopenPopup()
        {
            IsPopupOpen = true;
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public RelayCommand CancelCommand { get; }
        public RelayCommand SaveCommand { get; }
        public ILocalLayoutDirectorySelectorViewModel LocalLayoutDirectorySelectorViewModel { get; }
        
        public bool HasErrors => filenameValidation.HasErrors;

        public bool IsPopupOpen
        {
            get => isPopupOpen;
            set
            {
                if (isPopupOpen == value)
                {
                    return;
                }

                isPopupOpen = value;
                OnPropertyChanged(nameof(IsPopupOpen));
            }
        }

        public bool IsServerLayout
        {
            get => isServerLayout;
            set
            {
                if (isServerLayout == value)
                {
                    return;
                }

                // Saved to settings so that Initialise can restore the choice next time.
                userSettings.Set("IsServerLayoutToggleState", value);
                isServerLayout = value;
                OnPropertyChanged(nameof(IsServerLayout));
            }
        }

        public string LayoutName
        {
            get => layoutName;
            set
            {
                layoutName = value;
                // The name is validated before the change is raised, so bound error state already
                // reflects the new name.
                filenameValidation.Validate(value, nameof(LayoutName));
                OnPropertyChanged(nameof(LayoutName));
            }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            // Only LayoutName carries errors; any other property name gets null.
            return propertyName switch {
                nameof(LayoutName) => filenameValidation.GetErrors(),
                _ => null
            };
        }

        public void Initialise(IWall wall)
        {
            serviceProxy = wall.Connection.ServiceInstance;
            this.wall = wall;

            wall.WallClosing += OnWallClosing;

            LocalLayoutDirectorySelectorViewModel.Initialize();

            // Restores the saved choice on a background thread; if the value differs, the setter
            // writes it back to settings and raises PropertyChanged from that thread.
            Task.Run(() => IsServerLayout = userSettings.Get<bool>("IsServerLayoutToggleState"));
        }

        internal async Task OnSaveLayoutCommandAsync()
        {
            if (!IsServerLayout)
            {
                await SaveLocalLayoutAsync();
            }
            else
            {
                // If the name already exists on the server and the user declines to overwrite, the
                // popup stays open so another name can be entered; otherwise the layout is saved
                // under the name and the fields are reset.
                if (await serviceProxy.DoesLayoutExistAsync(layoutName) && !OverwriteExistingLayoutFile())
                {
                    IsPopupOpen = true;
                    return;
                }

                await serviceProxy.SaveNewServerLayoutAsync(layoutName);
                ResetFieldsAndCloseControl();
            }
        }
        
        private async Task SaveLocalLayoutAsync()
        {
            // Both helpers return true to mean stop; their out values are used only when they
            // return false.
            if (TestForValidDirectory(out string mainLocation))
            {                
                return;
            }

            if (CombineLayoutSaveLocationAndTestIfExists(mainLocation, out string saveLocation))
            {                
                return;
            }
              
            await localLayoutSavingService.SaveNewLocalLayoutAsync(wall, mainLocation, saveLocation);
            ResetFieldsAndCloseControl();
        }

        private bool OverwriteExistingLayoutFile()
        {
            return messageBoxWrapper.Show(overwriteLayoutPromptMessage.Value,
                overwriteLayoutPromptHeader.Value, MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                   MessageBoxResult.Yes;
        }

        private void ResetFieldsAndCloseControl()
        {
            // The field is set directly so that the empty name is not validated; the change is
            // then raised by hand so the bound text clears.
            layoutName = string.Empty;
            OnPropertyChanged(nameof(LayoutName));
            IsPopupOpen = false;
        }        

        private bool CanLayoutBeSaved()
        {
            // A server save needs no directory; a local save needs the selector to report an
            // existing one.
            var correctDirectory = isServerLayout || LocalLayoutDirectorySelectorViewModel.DirectoryExists;
            return string.IsNullOrWhiteSpace(LayoutName) == false && HasErrors == false && correctDirectory;
        }

        private void OnCancelCommand()
        {
            ResetFieldsAndCloseControl();
        }

        private bool TestForValidDirectory(out string directory)
        {
            directory = LocalLayoutDirectorySelectorViewModel.SelectedDirectory;

            if(fileSystem.Directory.Exists(directory))
            {
                return false;
            }

            LocalLayoutDirectorySelectorViewModel.DirectoryExists = false;
            // Sets the field rather than IsPopupOpen, so no PropertyChanged is raised for the
            // popup here.
            isPopupOpen = true;
            return true;
        }

        private bool CombineLayoutSaveLocationAndTestIfExists(string directory, out string saveLocation)
        {
            // Leaves exactly one .dplx extension, matched without regard to case; for example,
            // both "Lobby" and "Lobby.DPLX" become "Lobby.dplx".
            var filenameWithoutExtension = layoutName.EndsWith(LayoutFileExt, StringComparison.OrdinalIgnoreCase)
                ? System.IO.Path.GetFileNameWithoutExtension(layoutName)
                : layoutName;
            filenameWithoutExtension += LayoutFileExt;

            saveLocation = fileSystem.Path.Combine(directory, filenameWithoutExtension);

            // Returns false, meaning proceed, when no file exists or the user agrees to overwrite;
            // returns true only when the user declines, and then the popup is reopened.
            if (fileSystem.File.Exists(saveLocation) == false)
            {
                return false;
            }

            if (!OverwriteExistingLayoutFile())
            {
                IsPopupOpen = true;
                return true;
            }

            // If file already exists, user agrees to overwrite
            return false;
        }

        private void OnWallClosing(object sender, EventArgs e)
        {
            // Only the directory selector subscription is removed; the WallClosing handler itself
            // stays attached.
            LocalLayoutDirectorySelectorViewModel.ReopenPopup -= OnReopenPopup;
        }
    }
}
