/*
 * Shows one merged list of server and local layouts for a wall, sorted by name and filtered by
 * origin, and runs the open, delete and save commands for it. InitialiseAsync must run before any
 * command is used: it stores the wall and its service proxy, subscribes to the wall's open-layout
 * change and to both source collections, seeds the list, builds the filters and then initialises
 * the local repository. Changes to either source collection are applied on the UI thread to a
 * single backing collection. SafeToOpenLayout is a busy flag shared by open and delete: while it
 * is false, opening is refused and SaveButtonEnabled reads false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallController.Enum;
using Client.WallController.Models;
using Client.WallController.Layouts.Interfaces;
using Client.WallController.Layouts.Models;
using Client.WallController.Layouts.Services;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using static Core.Utility.ValueGuard;

namespace Client.WallController.Layouts.ViewModels
{
    public class LayoutsTabViewModel : ViewModelBase, ILayoutsTabViewModel
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ILocalLayoutReader localLayoutReader;
        private readonly ITranslate translate;
        private readonly ILocalLayoutSavingService localLayoutSavingService;
        private readonly ILocalLayoutRepository localLayoutRepository;
        private readonly IWpfUiThreadService wpfUiThreadService;
        /// <summary>
        /// The single backing list holds both server and local layouts; only
        /// LayoutsCollectionView's filter tells them apart.
        /// </summary>
        private readonly ObservableCollection<ILayout> layouts = new ObservableCollection<ILayout>();
        private IWall wall;
        private IServiceProxy serviceProxy;
        /// <summary>
        /// Set through SelectedLayoutType, except for the initial default, which
        /// SetUpLayoutTypeFilters assigns to the field directly.
        /// </summary>
        private ILayoutTypeFilterAction selectedLayoutType;
        private bool saveButtonEnabled;
        private string saveButtonToolTip;
        private string serverOnlyTranslation;
        private string localOnlyTranslation;
        private string serverAndLocalTranslation;
        private bool saveButtonVisible;
        private bool safeToOpenLayout;

        public LayoutsTabViewModel(
            ILocalLayoutReader localLayoutReader,
            ILocalLayoutRepository localLayoutRepository,
            ILocalLayoutSavingService localLayoutSavingService,
            IMessageBoxWrapper messageBoxWrapper,
            ISaveLayoutViewModel saveLayoutViewModel,
            ITranslate translate,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            SaveLayoutViewModel = saveLayoutViewModel;
            this.localLayoutSavingService = localLayoutSavingService;
            this.localLayoutReader = localLayoutReader;
            this.translate = translate;
            this.wpfUiThreadService = wpfUiThreadService;
            this.localLayoutRepository = localLayoutRepository;

            DeleteLayoutCommand = new RelayCommand<ILayout>(async layout => await OnDeleteLayoutCommandAsync(layout));
            OpenLocalLayoutFromFileCommand = new RelayCommand(async () => await OnOpenLocalLayoutFromFileCommandAsync());
            // The open command can run only while SafeToOpenLayout is true; the open handler
            // clears the flag while it works, then restores it and re-raises CanExecuteChanged.
            OpenLayoutCommand = new RelayCommand<ILayout>(async layout => await OnOpenLayoutCommandAsync(layout), x => SafeToOpenLayout);
            SaveCurrentLayoutCommand = new RelayCommand(async () => await OnSaveCurrentLayoutCommandAsync());
            // Assigned through the property because the field starts false, so bindings get change
            // notices for both SafeToOpenLayout and SaveButtonEnabled.
            SafeToOpenLayout = true;

            SaveButtonEnabled = false;
            SaveButtonVisible = false;

            // The UI binds to the default view of the backing collection, and sorting by Name
            // keeps the merged list alphabetical whatever order items arrive in.
            LayoutsCollectionView = CollectionViewSource.GetDefaultView(layouts);
            LayoutsCollectionView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        public bool SafeToOpenLayout
        {
            get => safeToOpenLayout;
            set
            {
                if (safeToOpenLayout == value)
                {
                    return;
                }
                safeToOpenLayout = value;
                OnPropertyChanged(nameof(SafeToOpenLayout));
                // SaveButtonEnabled is computed from this flag, so a change to it is raised as
                // well.
                OnPropertyChanged(nameof(SaveButtonEnabled));
            }
        }

        public ICollectionView LayoutsCollectionView { get; }

        public bool SaveButtonEnabled
        {
            // Combines the state chosen in LayoutChanged with the busy flag; for example, a dirty
            // open layout stores true here but still reads false while an open is in progress.
            get => saveButtonEnabled && SafeToOpenLayout;
            set
            {
                // There is no equality check, so every assignment raises a notice, even when the
                // stored value is unchanged.
                saveButtonEnabled = value;
                OnPropertyChanged(nameof(SaveButtonEnabled));
            }
        }

        public bool SaveButtonVisible
        {
            get => saveButtonVisible;
            set
            {
                if (saveButtonVisible == value)
                {
                    return;
                }

                saveButtonVisible = value;
                OnPropertyChanged(nameof(SaveButtonVisible));
            }
        }

        public string SaveButtonToolTip
        {
            get => saveButtonToolTip;
            set
            {
                saveButtonToolTip = value;
                OnPropertyChanged(nameof(SaveButtonToolTip));
            }
        }

        public RelayCommand OpenLocalLayoutFromFileCommand { get; }

        public RelayCommand<ILayout> OpenLayoutCommand { get; }
        public RelayCommand<ILayout> DeleteLayoutCommand { get; }
        public RelayCommand SaveCurrentLayoutCommand { get; }

        public ISaveLayoutViewModel SaveLayoutViewModel { get; }

        /// <summary>
        /// Built in SetUpLayoutTypeFilters with a private setter that raises no change notice.
        /// </summary>
        public List<ILayoutTypeFilterAction> LayoutTypeFilters { get; private set; }

        public ILayoutTypeFilterAction SelectedLayoutType
        {
            get => selectedLayoutType;
            set
            {
                if (value == selectedLayoutType)
                {
                    return;
                }

                selectedLayoutType = value;
                // Replacing the filter makes the view re-evaluate which layouts are visible.
                UpdateLayoutsCollectionViewFilter();

                OnPropertyChanged(nameof(SelectedLayoutType));
            }
        }

        /// <summary>
        /// The handlers are subscribed before the lists are seeded and before the repository
        /// initialises, so changes to either source after this point reach the backing list through
        /// the handlers.
        /// </summary>
        public async Task InitialiseAsync(IWall wall)
        {
            this.wall = wall;
            wall.OpenLayoutChanged += WallOnOpenLayoutChanged;
            // Applies the save-button state for a layout that is already open, because the event
            // only reports later changes.
            LayoutChanged(wall.OpenLayoutInfo);
            ((System.Collections.Specialized.INotifyCollectionChanged)wall.ServerLayouts).CollectionChanged += OnServerLayoutsCollectionChanged;
            ((System.Collections.Specialized.INotifyCollectionChanged)localLayoutRepository.LocalLayouts).CollectionChanged += OnLocalLayoutsCollectionChanged;

            serviceProxy = wall.Connection.ServiceInstance;
            SaveLayoutViewModel.Initialise(wall);

            AddToLayoutsCollection(localLayoutRepository.LocalLayouts);
            AddToLayoutsCollection(wall.ServerLayouts);

            SetUpLayoutTypeFilters();

            // Runs last, so any changes the repository makes to LocalLayouts during its own
            // initialisation come through OnLocalLayoutsCollectionChanged.
            await localLayoutRepository.InitialiseAsync(wall);
        }

        private void OnLocalLayoutsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Changes are applied on the UI thread because the backing collection feeds the WPF
            // collection view.
            wpfUiThreadService.RunOnUiThread(() => { OnLayoutsCollectionChanged(e); });
        }

        private void OnServerLayoutsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            wpfUiThreadService.RunOnUiThread(() => { OnLayoutsCollectionChanged(e); });
        }

        /// <summary>
        /// Only Add and Remove are mirrored; Replace, Move and Reset actions leave the backing list
        /// unchanged. A removal deletes the first item that compares equal.
        /// </summary>
        private void OnLayoutsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                {
                    foreach (var item in e.NewItems.Cast<ILayout>())
                    {
                        layouts.Add(item);
                    }

                    break;
                }
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                {
                    foreach (var item in e.OldItems.Cast<ILayout>())
                    {
                        layouts.Remove(item);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// ServerLayoutOnly keeps items whose IsLocalLayout is false, LocalLayoutOnly keeps those
        /// where it is true, and Both keeps every item.
        /// </summary>
        private void UpdateLayoutsCollectionViewFilter()
        {
            switch (selectedLayoutType.LayoutDisplayType)
            {
                case LayoutDisplayType.ServerLayoutOnly:
                {
                    LayoutsCollectionView.Filter = o => !((ILayout)o).IsLocalLayout;
                    break;
                }
                case LayoutDisplayType.LocalLayoutOnly:
                {
                    LayoutsCollectionView.Filter = o => ((ILayout)o).IsLocalLayout;
                    break;
                }
                case LayoutDisplayType.Both:
                {
                    LayoutsCollectionView.Filter = _ => true;
                    break;
                }
            }
        }

        private void SetUpLayoutTypeFilters()
        {
            // Translated labels are looked up with English fallback text.
            serverOnlyTranslation = translate.Element("LayoutTab", "0022", "Server Only");
            localOnlyTranslation = translate.Element("LayoutTab", "0023", "Local Only");
            serverAndLocalTranslation = translate.Element("LayoutTab", "0024", "Server and Local");

            LayoutTypeFilters = new List<ILayoutTypeFilterAction>
            {
                new LayoutTypeFilterAction(serverOnlyTranslation, LayoutDisplayType.ServerLayoutOnly),
                new LayoutTypeFilterAction(localOnlyTranslation, LayoutDisplayType.LocalLayoutOnly),
                new LayoutTypeFilterAction(serverAndLocalTranslation, LayoutDisplayType.Both)
            };

            // The field is set directly, so no filter is applied and no change is raised; the view
            // still shows every item, which matches the Both entry selected here.
            selectedLayoutType = LayoutTypeFilters[2];
        }

        private void WallOnOpenLayoutChanged(object sender, OpenLayoutChangedEventArgs e)
        {
            LayoutChanged(wall.OpenLayoutInfo);
        }

        /// <summary>
        /// Checks are made in order: with no open layout the button is hidden and disabled; an
        /// up-to-date layout shows it disabled; a dirty local layout owned by another connection
        /// shows it disabled; any other dirty layout enables it. Only an explicit false for
        /// LocallyOwned blocks saving. The tooltip explains the outcome.
        /// </summary>
        private void LayoutChanged(OpenLayoutInfo layoutInfo)
        {
            if (layoutInfo == null)
            {
                SaveButtonToolTip =
                    translate.Element("LayoutTab", "0019", "Save disabled as no layout is open.");
                SaveButtonEnabled = false;
                SaveButtonVisible = false;
            }
            else if (!layoutInfo.IsDirty)
            {
                SaveButtonToolTip =
                    translate.Element("LayoutTab", "0018", "Save disabled as open layout is up to date.");
                SaveButtonEnabled = false;
                SaveButtonVisible = true;
            }
            else if (layoutInfo.IsLocalLayout && layoutInfo.LocallyOwned == false)
            {
                SaveButtonToolTip =
                    translate.Element("LayoutTab", "0020", "Save disabled as the local layout was opened by another connection.");
                SaveButtonEnabled = false;
                SaveButtonVisible = true;
            }
            else
            {
                SaveButtonToolTip = translate.Element("LayoutTab", "0021", "Save - Overwrite open layout.");
                SaveButtonEnabled = true;
                SaveButtonVisible = true;
            }
        }

        private async Task OpenServerLayoutAsync(ILayout layout)
        {
            // Server layouts are opened by their id alone.
            await serviceProxy.OpenServerLayoutAsync(layout.LayoutId);
        }

        private async Task OpenLocalLayoutAsync(LocalLayoutDto layout)
        {
            // Stamps the DTO with this wall's instance id before it is sent, so every local open
            // carries it.
            layout.ClientWallInstanceId = wall.ClientWallInstanceId;
            await serviceProxy.OpenLocalLayoutAsync(layout);
        }

        /// <summary>
        /// The dialog starts with an empty path. A cancelled dialog or blank content returns
        /// without opening anything. The layout name is the file name without its extension; for
        /// example, a file Lobby.dplx gives the name Lobby.
        /// </summary>
        internal async Task OnOpenLocalLayoutFromFileCommandAsync()
        {
            var xml = localLayoutReader.ReadWithDialog(string.Empty, out string filepath);

            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }
            var localLayout = new LocalLayoutDto
            {
                ClientWallInstanceId = wall.ClientWallInstanceId,
                Xml = xml,
                LayoutName = System.IO.Path.GetFileNameWithoutExtension(filepath),
                Filepath = filepath
            };

            await OpenLocalLayoutAsync(localLayout);
        }

        private async Task OnSaveCurrentLayoutCommandAsync()
        {
            // Local layouts are saved through the saving service using the wall; server layouts
            // are saved by a single proxy call with no arguments.
            if (wall.OpenLayoutInfo.IsLocalLayout)
            {
                await localLayoutSavingService.SaveExistingLocalLayoutAsync(wall);
            }
            else
            {
                await serviceProxy.SaveCurrentServerLayoutAsync();
            }
        }

        internal async Task OnOpenLayoutCommandAsync(ILayout layout)
        {
            // A null layout throws here, before the busy flag is touched.
            ThrowIfNull(layout, nameof(layout));

            try
            {
                // Marks the view as busy; the finally block clears the flag and refreshes the
                // command even if the open throws.
                SafeToOpenLayout = false;

                if (layout == null)
                {
                    return;
                }

                wall.ClearWindowRegions();

                if (!layout.IsLocalLayout)
                {
                    await OpenServerLayoutAsync(layout);
                }
                else
                {
                    // Local layouts are sent as content: the XML read from the layout's file,
                    // together with its path and display name.
                    var localLayout = new LocalLayoutDto
                    {
                        ClientWallInstanceId = wall.ClientWallInstanceId,
                        Xml = localLayoutReader.ReadXmlFromPath(layout.LocalLayoutFile.FullName),
                        Filepath = layout.LocalLayoutFile.FullName,
                        LayoutName = layout.Name
                    };

                    await OpenLocalLayoutAsync(localLayout);
                }
            }
            finally
            {
                SafeToOpenLayout = true;
                // Raised explicitly so the open command's CanExecute is checked again now that the
                // flag is true.
                OpenLayoutCommand.RaiseCanExecuteChangedEvent();
            }
        }

        internal async Task OnDeleteLayoutCommandAsync(ILayout layout)
        {
            ThrowIfNull(layout, nameof(layout));

            if (layout == null)
            {
                return;
            }

            // The view stays busy while the confirmation box is shown and the delete runs; a No
            // answer restores the flag at once.
            SafeToOpenLayout = false;

            var result = messageBoxWrapper.Show(
                translate.Element("LayoutTab", "0030", "Are you sure you want to delete the layout '{0}'?", layout.Name),
                translate.Element("LayoutTab", "0029", "Delete Layout"),
                MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No)
            {
                SafeToOpenLayout = true;
                return;
            }

            try
            {
                // The list is not edited here; it changes only when a source collection reports a
                // removal.
                if (!layout.IsLocalLayout)
                {
                    await serviceProxy.DeleteLayoutAsync(layout.LayoutId);
                }
                else
                {
                    localLayoutRepository.DeleteLocalLayout(layout);
                }
            }
            finally
            {
                SafeToOpenLayout = true;
            }
        }

        /// <summary>
        /// The parameter shadows the field, so the field is reached through this.
        /// </summary>
        private void AddToLayoutsCollection(IEnumerable<ILayout> layouts)
        {
            foreach (var layout in layouts)
            {
                this.layouts.Add(layout);
            }
        }
    }
}
