/*
 * Builds the main security administration screen and drives it. Initialise starts an async build
 * of the section view models and loads the language list from the Translations folder. It then
 * restores the saved application language or falls back to English. The build creates the
 * user-roles and role-management view models and adds them to three collections. It also wires the
 * import-users flyout in both directions: opening goes from the user selection to the import view
 * model, and closing is relayed back through ClosingFlyout. If the build task reports an error,
 * the error is logged, a translated message box is shown and the application shuts down. Selecting
 * an item starts that view model's UpdateAsync and exposes it as SelectedItemTaskStatus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Client.Mvvm;
using Client.Mvvm.Bindables;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Diagnostics.Logging;
using Security.Client.Factories;
using Security.Client.ViewModels.Users;

namespace Security.Client.ViewModels
{
    public class SecurityAdministrationViewModel : ViewModelBase, ISecurityAdministrationViewModel
    {
        /// <summary>
        /// Expected layout is Translations/Languages.xml for friendly names, plus one subfolder per
        /// language that holds a file named after the folder, such as
        /// Translations/German/German.xml.
        /// </summary>
        private const string TranslationsFolder = "Translations";
        private const string UrmLangaugeWildCards = "*.*";
        private const string Languages = "Languages";
        private const string FileExt = ".xml";
        private const string FriendlyNames = "FriendlyNames";
        /// <summary>
        /// Used by Initialise when the stored ApplicationLanguage setting is null or empty.
        /// </summary>
        private const string UrmLanguageDefault = "English";

        private readonly IRoleManagementViewModelFactory roleManagementViewModelFactory;
        private readonly IImportUsersViewModelFactory importUsersViewModelFactory;
        private readonly IUserRolesViewModelFactory userRolesViewModelFactory;
        private readonly IUserSettings userSettings;
        private readonly string translatedErrorPrompt;
        private readonly string securityErrorTitle;
        private ISecurityViewModel selectedViewModel;

        private NotifyTaskCompletion<ISecurityViewModel> selectedItemTaskStatus;
        private ImportUsersViewModel importFlyoutViewModel;
        private int selectedIndex;
        private string applicationLanguage;
        /// <summary>
        /// Matches the name of NotifyTaskCompletion's ErrorMessage property, whose change
        /// notification marks a failed build task.
        /// </summary>
        private readonly string errorMessagePropertyName = "ErrorMessage";
        private readonly string defaultTranslatedErrorPrompt = "A critical error has occurred. The program will now close.";
        private readonly string translatedErrorPromptId = "0002";
        private readonly string translatedErrorPromptSectionName = "SecurityAdministrationClient";

        public SecurityAdministrationViewModel(IRoleManagementViewModelFactory roleManagementViewModelFactory,
            IImportUsersViewModelFactory importUsersViewModelFactory,
            IUserRolesViewModelFactory userRolesViewModelFactory,
            IWallRoleViewModelFactory wallRoleViewModelFactory,
            ITranslate translate,
            IUserSettings userSettings)
        {
            ValueGuard.ThrowIfNull(roleManagementViewModelFactory, nameof(roleManagementViewModelFactory));
            ValueGuard.ThrowIfNull(importUsersViewModelFactory, nameof(importUsersViewModelFactory));
            ValueGuard.ThrowIfNull(userRolesViewModelFactory, nameof(userRolesViewModelFactory));
            ValueGuard.ThrowIfNull(wallRoleViewModelFactory, nameof(wallRoleViewModelFactory));
            ValueGuard.ThrowIfNull(translate, nameof(translate));

            this.roleManagementViewModelFactory = roleManagementViewModelFactory;
            this.importUsersViewModelFactory = importUsersViewModelFactory;
            this.userRolesViewModelFactory = userRolesViewModelFactory;
            this.userSettings = userSettings;

            // The title and the prompt are resolved once here, so the failure handler shows them
            // without another translator call.
            this.securityErrorTitle = translate.Element(this.translatedErrorPromptSectionName, @"0008",
                @"Wall Control 10 Security Client Error");
            this.translatedErrorPrompt = translate.Element(this.translatedErrorPromptSectionName,
                this.translatedErrorPromptId, this.defaultTranslatedErrorPrompt);
        }

        /// <summary>
        /// This is a settable delegate property, not an event. The build task appends the user
        /// selection's ClosingEvent to it, and ClosingFlyoutEvent invokes whatever it holds.
        /// </summary>
        public EventHandler<bool> ClosingFlyout { get; set; }

        public ImportUsersViewModel ImportFlyoutViewModel
        {
            get { return this.importFlyoutViewModel; }
            set
            {
                this.importFlyoutViewModel = value;
                OnPropertyChanged();
            }
        }

        public object SelectedItem
        {
            // A value that is not an ISecurityViewModel clears selectedViewModel but leaves the
            // previous SelectedItemTaskStatus in place. Each valid selection starts a new
            // UpdateAsync call.
            set
            {
                this.selectedViewModel = value as ISecurityViewModel;
                if (this.selectedViewModel == null)
                {
                    return;
                }

                SelectedItemTaskStatus = new NotifyTaskCompletion<ISecurityViewModel>(this.selectedViewModel?.UpdateAsync());
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                this.selectedIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stays null until Initialise runs GetLanguageSettings, which replaces it with a fresh
        /// list each time.
        /// </summary>
        public List<EnumItem> ApplicationLanguages { get; set; }

        public string ApplicationLanguage
        {
            get
            {
                return this.applicationLanguage;
            }
            // Every assignment is written to the user settings, including the one Initialise makes
            // with the stored value or the English default.
            set
            {
                this.applicationLanguage = value;
                this.userSettings.Set(UserSettingKeys.ApplicationLanguage, value);
                OnPropertyChanged();
            }
        }

        public NotifyTaskCompletion<ISecurityViewModel> SelectedItemTaskStatus
        {
            get { return this.selectedItemTaskStatus; }
            set
            {
                this.selectedItemTaskStatus = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<ISecurityViewModel> UserViewModelsCollection { get; private set; }

        public ObservableCollection<ISecurityViewModel> StatusViewModelsCollection { get; private set; }

        /// <summary>
        /// Mirrors the selected view model and is false when nothing is selected. No change
        /// notification is raised for it here.
        /// </summary>
        public bool IsBusy
        {
            get { return this.selectedViewModel?.IsBusy ?? false; }
        }

        public NotifyTaskCompletion<ObservableCollection<ISecurityViewModel>> SecurityViewModels { get; private set; }

        /// <summary>
        /// Must run before SecurityViewModels or the two collections are read, because they are
        /// null until this method assigns them. The Task_PropertyChanged handler is attached right
        /// after the task is wrapped.
        /// </summary>
        public void Initialise()
        {
            var createTask = CreateSecurityViewModelCollectionAsync();
            SecurityViewModels = new NotifyTaskCompletion<ObservableCollection<ISecurityViewModel>>(createTask);
            SecurityViewModels.PropertyChanged += Task_PropertyChanged;
            UserViewModelsCollection = new ObservableCollection<ISecurityViewModel>();
            StatusViewModelsCollection = new ObservableCollection<ISecurityViewModel>();
            GetLanguageSettings();
            var appLanguage = this.userSettings.Get<string>(UserSettingKeys.ApplicationLanguage);
            ApplicationLanguage = !string.IsNullOrEmpty(appLanguage) ? appLanguage : UrmLanguageDefault;
        }

        /// <summary>
        /// Awaits the user-roles factory first, then creates role management without awaiting. Both
        /// view models go, in the same order, into the returned collection,
        /// UserViewModelsCollection and StatusViewModelsCollection.
        /// </summary>
        private async Task<ObservableCollection<ISecurityViewModel>> CreateSecurityViewModelCollectionAsync()
        {
            var securityViewModelCollection = new ObservableCollection<ISecurityViewModel>();

            var userRolesViewModel = await this.userRolesViewModelFactory.CreateAsync();

            // Opening requests from the user selection go to OpenImportFlyout. ClosingFlyout gets
            // the user selection's ClosingEvent, so a close raised by the import flyout reaches
            // the user selection.
            userRolesViewModel.UserSelectionViewModel.OpenImportFlyout += OpenImportFlyout;
            ClosingFlyout += userRolesViewModel.UserSelectionViewModel.ClosingEvent;

            var roleManagementViewModel = this.roleManagementViewModelFactory.CreateRoleManagementViewModel();

            securityViewModelCollection.Add(userRolesViewModel);
            securityViewModelCollection.Add(roleManagementViewModel);
            UserViewModelsCollection.Add(userRolesViewModel);
            UserViewModelsCollection.Add(roleManagementViewModel);
            StatusViewModelsCollection.Add(userRolesViewModel);
            StatusViewModelsCollection.Add(roleManagementViewModel);

            // Created after the other view models, so OpenImportFlyout reads a null
            // ImportFlyoutViewModel until this assignment completes.
            ImportFlyoutViewModel = await this.importUsersViewModelFactory.CreateAsync();
            ImportFlyoutViewModel.ClosingFlyout += ClosingFlyoutEvent;
            // Set through the field, so no SelectedIndex change notification is raised here.
            this.selectedIndex = 0;

            return securityViewModelCollection;
        }

        /// <summary>
        /// Reacts only to the ErrorMessage notification from the build task's wrapper. It logs the
        /// error with the exception's HResult, shows the translated prompt and ends the
        /// application.
        /// </summary>
        private void Task_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == this.errorMessagePropertyName)
            {
                var task = sender as NotifyTaskCompletion<ObservableCollection<ISecurityViewModel>>;
                if (task == null)
                {
                    return;
                }

                LogError(task.ErrorMessage, task.Exception.HResult);
                MessageBox.Show(this.translatedErrorPrompt, this.securityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                // The exception's HResult becomes the process exit code.
                Application.Current.Shutdown(task.Exception.HResult);
            }
        }

        private void LogError(string errorMessage, int errorCode)
        {
            // Uses the untranslated English prompt, so log lines read the same whatever the UI
            // language is.
            NativeDiagnostics.Log($"{this.defaultTranslatedErrorPrompt} - '{errorMessage}' - '{errorCode}'");    
        }

        private void ClosingFlyoutEvent(object sender, bool isOpen)
        {
            // Forwards the import flyout's close with its original sender and flag to every
            // handler in ClosingFlyout.
            ClosingFlyout?.Invoke(sender, isOpen);
        }

        private void OpenImportFlyout(object sender, bool isOpening)
        {
            ImportFlyoutViewModel.IsImportUsersOpen = isOpening;
        }

        /// <summary>
        /// Leaves ApplicationLanguages empty when Translations is missing. A missing Languages.xml
        /// is ignored, and each language then shows its folder name. For example, if Languages.xml
        /// has &lt;German&gt;Deutsch&lt;/German&gt; and Translations/German/German.xml exists, the
        /// list gets the pair German/Deutsch.
        /// </summary>
        private void GetLanguageSettings()
        {
            this.ApplicationLanguages = new List<EnumItem>();

            var path = Path.Combine(Directory.GetCurrentDirectory(), TranslationsFolder);
            if (!Directory.Exists(path))
            {
                return;
            }

            var friendlyLanguageNames = new Dictionary<string, string>();

            try
            {
                using (var fs = new FileStream(Path.Combine(path, $"{Languages}{FileExt}"), FileMode.Open,
                    FileAccess.Read, FileShare.Read))
                using (var sr = new StreamReader(fs))
                {
                    // Only FileNotFoundException is caught, so parse errors and other I/O errors
                    // propagate out of Initialise.
                    var doc = XDocument.Parse(sr.ReadToEnd());

                    // Descendants walks every element at any depth, including the root. Only
                    // elements named FriendlyNames are skipped, and every other element name
                    // becomes a key mapped to its text value.
                    foreach (var element in doc.Descendants())
                    {
                        var key = element.Name.ToString();
                        if (key != FriendlyNames)
                        {
                            // Dictionary.Add throws ArgumentException when an element name
                            // repeats.
                            friendlyLanguageNames.Add(key, element.Value);
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // do nothing
            }

            // Only the direct subfolders of Translations are examined.
            var urmLanguages = Directory.GetDirectories(path, UrmLangaugeWildCards, SearchOption.TopDirectoryOnly);

            foreach (var language in urmLanguages)
            {
                var di = new DirectoryInfo(language);
                // A folder counts as a language only when it holds an XML file with the folder's
                // own name.
                if (!File.Exists(Path.Combine(language, $"{di.Name}{FileExt}")))
                {
                    continue;
                }

                if (!friendlyLanguageNames.TryGetValue(di.Name, out var friendlyName))
                {
                    friendlyName = di.Name;
                }

                this.ApplicationLanguages.Add(new EnumItem(di.Name, friendlyName));
            }
        }

        /// <summary>
        /// Key is the folder name that gets stored as the language setting; Value is the friendly
        /// text shown for it.
        /// </summary>
        public class EnumItem
        {
            public EnumItem(string key, string value)
            {
                Key = key;
                Value = value;
            }

            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
