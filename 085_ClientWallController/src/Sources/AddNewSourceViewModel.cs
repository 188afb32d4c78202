/*
 * Drives the add-new-source popup. InitialiseAsync asks the wall's service proxy for its providers
 * and records which ones support global media. On the UI thread it fills SourceTypeCollection with
 * the providers that support adding sources, then selects the first one. Selecting a provider type
 * starts a background task that fetches or creates an initialiser view model from the lazily
 * created factory, once per provider name; that task initialises it with the wall and resets it.
 * The add command is enabled only while the selected initialiser passes validation; it builds the
 * request, sends it through the same proxy and closes the popup. InitialiseAsync has to run first,
 * because it sets the proxy and wall that the add command and initialisers use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Client.Mvvm;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Sources.Interfaces;
using Client.WallController.ViewModels;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility;
using GalaSoft.MvvmLight.CommandWpf;

namespace Client.WallController.Sources
{
    public class AddNewSourceViewModel : ViewModelBase, IAddNewSourceViewModel
    {
        /// <summary>
        /// Provider names as they come back from GetProvidersAsync; InitialiseAsync maps each one
        /// to a source definition type string that also serves as its translation key.
        /// </summary>
        private const string ApplicationProvider = "ApplicationProvider";
        private const string DpVncProvider = "DpVncProvider";
        private const string SqxProvider = "SqxProvider";
        private const string WebProvider = "WebProvider";

        /// <summary>
        /// Wrapped in Lazy so the factory delegate is not invoked until the first provider
        /// selection, and then only once.
        /// </summary>
        private readonly Lazy<ISourceInitialiserViewModelMasterFactory> newProviderSourceViewModelMasterFactory;
        private readonly ITranslate translate;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly string tooltipError;
        /// <summary>
        /// Cache of initialiser view models keyed by provider name; it is locked because selection
        /// work runs on thread-pool threads.
        /// </summary>
        private readonly Dictionary<string, ISourceInitialiserViewModel> sourceInitialiserViewModels =
            new Dictionary<string, ISourceInitialiserViewModel>();
        private IServiceProxy serviceProxy;
        private NewSourceProviderType selectedNewSourceProviderType;
        private bool isAddNewSourcePopupOpen;
        private ISourceInitialiserViewModel selectedSourceInitialiserViewModel;
        /// <summary>
        /// Names of providers whose SupportsGlobalMedia is true; it starts empty, so lookups before
        /// InitialiseAsync find no match.
        /// </summary>
        private List<string> globalMediaProviders;
        private IWall wall;
        
        public ObservableCollection<NewSourceProviderType> SourceTypeCollection { get; } = new ObservableCollection<NewSourceProviderType>();
        private string addButtonTooltip;

        public AddNewSourceViewModel(ITranslate translate, IWpfUiThreadService wpfUiThreadService,
                                        Func<ISourceInitialiserViewModelMasterFactory> newProviderSourceViewModelMasterFactory)
        {
            this.newProviderSourceViewModelMasterFactory = new Lazy<ISourceInitialiserViewModelMasterFactory>(
                newProviderSourceViewModelMasterFactory);
            this.translate = translate;
            this.wpfUiThreadService = wpfUiThreadService;
            globalMediaProviders = new List<string>();

            tooltipError = translate.Element("AddNewSourceControl", "0019", "Please check all non optional fields are completed.");

            // CanExecute also sets AddButtonTooltip as a side effect: tooltipError while disabled,
            // null while enabled; having no selected initialiser counts as failed validation.
            AddNewSourceCommand = new RelayCommand(async () => await OnAddNewSourceCommandAsync(), () =>
            {
                var passedValidation = SelectedSourceInitialiserViewModel?.PassedValidation ?? false;
                AddButtonTooltip = passedValidation ? null : tooltipError;
                return passedValidation;
            });

            CancelCommand = new RelayCommand(OnCancelCommand);
        }

        public RelayCommand AddNewSourceCommand { get; }

        public RelayCommand CancelCommand { get; }

        public string AddButtonTooltip
        {
            get => addButtonTooltip;
            set
            {
                if (addButtonTooltip == value) return;
                addButtonTooltip = value;
                OnPropertyChanged();
            }
        }

        public bool IsAddNewSourcePopupOpen
        {
            get => isAddNewSourcePopupOpen;
            set
            {
                // Raises PropertyChanged even when the value is unchanged, unlike the other
                // setters.
                isAddNewSourcePopupOpen = value;
                OnPropertyChanged();
            }

        }

        public NewSourceProviderType SelectedNewSourceProviderType
        {
            get => selectedNewSourceProviderType;

            set
            {
                // Null and the currently selected instance are ignored; the comparison is by
                // reference, so a rebuilt entry with the same provider name still counts as a new
                // selection.
                if (value == null || value == selectedNewSourceProviderType)
                {
                    return;
                }

                selectedNewSourceProviderType = value;

                OnPropertyChanged();

                // Not awaited: the setter returns before an initialiser is chosen, and
                // SelectedSourceInitialiserViewModel is later assigned from a thread-pool thread.
                Task.Run(InitialiseSourceInitialiserViewModel);
            }
        }

        public ISourceInitialiserViewModel SelectedSourceInitialiserViewModel
        {
            get => selectedSourceInitialiserViewModel;

            private set
            {
                if (Equals(value, selectedSourceInitialiserViewModel))
                {
                    return;
                }

                selectedSourceInitialiserViewModel = value;

                OnPropertyChanged();
            }
        }

        public async Task InitialiseAsync(IWall wall)
        {
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            // If the proxy is null, no providers are fetched and the existing collection is kept,
            // but a first entry is still reselected below.
            serviceProxy = wall.Connection.ServiceInstance;

            this.wall = wall;

            if (serviceProxy != null)
            {
                var providers =  await serviceProxy.GetProvidersAsync();

                // Filled before the UI collection, so a provider selected from it already finds
                // its global-media flag.
                globalMediaProviders = providers.Where(x => x.SupportsGlobalMedia).Select(x => x.ProviderName).ToList();

                // The collection is bound to the UI, so it is rebuilt on the UI thread; the
                // blocking call waits, so the reset below sees the new entries.
                wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
                {
                    SourceTypeCollection.Clear();

                    foreach (var item in providers.Where(x => x.SupportsAddingSources).Select(x => x.ProviderName))
                    {
                        string source = string.Empty;

                        // For example "SqxProvider" becomes "StreamSourceDefinition", which is
                        // passed as both the translation key and the default text; names outside
                        // these four keep an empty type but are still added.
                        switch (item)
                        {
                            case ApplicationProvider:
                                source = "ApplicationSourceDefinition";
                                break;
                            case DpVncProvider:
                                source = "RemoteConnectionSourceDefinition";
                                break;
                            case SqxProvider:
                                source = "StreamSourceDefinition";
                                break;
                            case WebProvider:
                                source = "WebSourceDefinition";
                                break;
                        }

                        SourceTypeCollection.Add(new NewSourceProviderType(item, source,
                            translate.Element("Providers", source, source)));
                    }
                });
            }
            
            // Selecting the first entry starts initialisation; an empty collection yields null,
            // which the setter ignores, so the previous selection stays.
            ResetSelectedSourceInitialiserViewModel();
        }

        private async Task OnAddNewSourceCommandAsync()
        {
            // The popup closes only after AddNewSourceAsync completes without throwing.
            var requestDto = SelectedSourceInitialiserViewModel.GetAndResetAddNewSourceDefinitionRequest();
            await serviceProxy.AddNewSourceAsync(requestDto);
            IsAddNewSourcePopupOpen = false;
        }

        private void OnCancelCommand()
        {
            IsAddNewSourcePopupOpen = false;
        }

        private async Task InitialiseSourceInitialiserViewModel()
        {
            // Reset runs on every selection, including when the initialiser came from the cache.
            SelectedSourceInitialiserViewModel = await GetSourceInitialiserViewModelForProvider(SelectedNewSourceProviderType.ProviderName);
            SelectedSourceInitialiserViewModel.Reset();
        }

        private async Task<ISourceInitialiserViewModel> GetSourceInitialiserViewModelForProvider(string sourceType)
        {
            ISourceInitialiserViewModel sourceInitialiserViewModel;
            // Lookup, creation and insertion share one lock, so two concurrent selections of the
            // same provider create a single initialiser; Initialise is awaited after the lock
            // because await cannot appear inside it.
            lock (sourceInitialiserViewModels)
            {
                if (sourceInitialiserViewModels.TryGetValue(sourceType, out sourceInitialiserViewModel))
                {
                    // Cached initialisers return here and skip Initialise, so each one is
                    // initialised with the wall only when it is first created.
                    return sourceInitialiserViewModel;
                }

                // Exact, case-sensitive match of the provider name.
                var supportsGlobalMedia = globalMediaProviders.Any(x => x.Equals(sourceType));

                sourceInitialiserViewModel = newProviderSourceViewModelMasterFactory.Value.Create(sourceType);

                sourceInitialiserViewModel.SupportsGlobalMedia = supportsGlobalMedia;

                sourceInitialiserViewModels.Add(sourceType, sourceInitialiserViewModel);
            }
            await sourceInitialiserViewModel.Initialise(wall);

            return sourceInitialiserViewModel;
        }

        private void ResetSelectedSourceInitialiserViewModel()
        {
            SelectedNewSourceProviderType = SourceTypeCollection.FirstOrDefault();
        }
    }
}
