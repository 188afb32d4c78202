/*
 * Shows the walls of one editor context as a sorted list of cards and turns card selection into
 * viewing or editing a wall. Initialise stores the context and builds the cards on the UI thread
 * from the current walls. It then subscribes to the walls collection, so later adds, removes and
 * resets are mirrored into the cards. Both commands are disabled while the context has a
 * design-mode wall, and changes to that wall select or clear the matching card. Auto-creating
 * display-group walls first asks the user whether to start the new walls, then reports service
 * errors as local notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.Exceptions;
using Client.WallManagement.Comparers;
using Client.WallManagement.Enums;
using Client.WallManagement.Models;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;

namespace Client.WallManagement.ViewModels
{
    internal sealed class WallsListViewModel : ViewModelBase, IWallsListViewModel
    {
        private readonly Func<IWallInformationCardViewModel> wallInformationCardVmFactory;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITranslate translate;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private IEditorContext editorContext;
        private ObservableCollection<IWallInformationCardViewModel> wallInformationCards;
        private IWallInformationCardViewModel selectedWallInformationCardViewModel;

        public WallsListViewModel(
            IMessageBoxWrapper messageBoxWrapper,
            ITranslate translate,
            Func<IWallInformationCardViewModel> wallInformationCardVmFactory,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
            this.wallInformationCardVmFactory = wallInformationCardVmFactory;
            this.wpfUiThreadService = wpfUiThreadService;

            // The CanExecute delegates read editorContext, so they can only be evaluated after
            // Initialise. EditorContextOnDesignModeWallChanged re-raises CanExecuteChanged for
            // both commands whenever the design-mode wall changes.
            AutoCreateWallsForDisplayGroupsCommand = new RelayCommand(
                async () => await OnAutoCreateWallsForDisplayGroupsCommandAsync(),
                () => editorContext.DesignModeWall == null);

            AddWallCommand = new RelayCommand(
                async () => await editorContext.BeginCreateNewWall(),
                () => editorContext.DesignModeWall == null);
        }

        public RelayCommand AutoCreateWallsForDisplayGroupsCommand { get; }

        public RelayCommand AddWallCommand { get; }

        public ICollectionView WallCards { get; private set; }

        public IWallInformationCardViewModel SelectedWallInformationCardViewModel
        {
            get => selectedWallInformationCardViewModel;

            // A null clears the stored card and unselects every card. A card for the wall already
            // stored, compared by WallId, is ignored. A card whose edit button was not pressed,
            // while the context is not in edit mode, only shows its wall and leaves the stored
            // selection unchanged. Otherwise the wall opens for editing, partially for blueprint
            // walls and fully for others, and the card is stored only if SetSelectedWall returns
            // true. Every path that does not return early raises the notification, so bindings
            // re-read the stored value, which may still be the previous card.
            set
            {
                switch (value)
                {
                    case null when selectedWallInformationCardViewModel == null:
                        return;
                    case null:
                        selectedWallInformationCardViewModel = null;

                        // If the displayed wall is null, make sure all cards are unselected.
                        foreach (var wallInformationCard in wallInformationCards)
                        {
                            wallInformationCard.IsSelected = false;
                        }

                        break;
                    default:
                        if (selectedWallInformationCardViewModel != null &&
                            selectedWallInformationCardViewModel.Wall.WallId == value.Wall.WallId)
                        {
                            return;
                        }

                        // Reload wall information without editing clicked
                        if (!value.EditButtonPressed && !editorContext.IsEditMode)
                        {
                            editorContext.SetSelectedWallToView(value.Wall);
                        }
                        else if (editorContext.SetSelectedWall(value.Wall, value.Wall.IsBlueprintWall
                                     ? WallEditMode.PartialEdit
                                     : WallEditMode.FullEdit))
                        {
                            selectedWallInformationCardViewModel = value;
                            // The flag is reset so that a later plain click on this card, outside
                            // edit mode, only views the wall.
                            value.EditButtonPressed = false;
                        }

                        break;
                }

                OnPropertyChanged(nameof(SelectedWallInformationCardViewModel));
            }
        }

        public bool CanCreateWalls => editorContext.CanCreateWalls;

        /// <summary>
        /// The context is stored first because card creation and both event handlers read it. The
        /// card view is built before subscribing to Walls changes, so change events always find
        /// wallInformationCards in place.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;
            editorContext.DesignModeWallChanged += EditorContextOnDesignModeWallChanged;
            InitialiseWallCardsCollectionView();
            ((INotifyCollectionChanged)editorContext.Walls).CollectionChanged += OnWallsCollectionChanged;
        }

        private void EditorContextOnDesignModeWallChanged(object sender, EventArgs e)
        {
            AddWallCommand.RaiseCanExecuteChangedEvent();
            AutoCreateWallsForDisplayGroupsCommand.RaiseCanExecuteChangedEvent();

            // Editting at the end, or been cancelled
            if (editorContext.DesignModeWall == null)
            {
                // Going through the setter unselects every card and raises the notification. If
                // nothing was selected, the setter returns without doing either.
                SelectedWallInformationCardViewModel = null;
                return;
            }

            // The card is found by the design-mode wall's WallId. If no card has that id, the
            // selection stays as it is. A card that is found goes through the setter, which opens
            // it for editing only when the context is in edit mode or the card's edit button was
            // pressed.
            var selectedCard = wallInformationCards.FirstOrDefault(x => x.Wall.WallId == editorContext.DesignModeWall.Wall.WallId);

            if (selectedCard != null)
            {
                SelectedWallInformationCardViewModel = selectedCard;
            }
        }

        private void InitialiseWallCardsCollectionView()
        {
            // Runs blocking on the UI thread because WPF binds to the cards and their view. A
            // default view over an ObservableCollection is a ListCollectionView, which the cast
            // relies on, and CustomSort orders cards with SortWallCardsWithBlueprintFirstComparer.
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                wallInformationCards = new ObservableCollection<IWallInformationCardViewModel>();

                WallCards = CollectionViewSource.GetDefaultView(wallInformationCards);
                ((ListCollectionView) WallCards).CustomSort = new SortWallCardsWithBlueprintFirstComparer();

                foreach (var wallModel in editorContext.Walls)
                {
                    wallInformationCards.Add(CreateWallInformationCardViewModel(wallModel));
                }
            });
        }

        /// <summary>
        /// Handles only Reset, Add and Remove; Move, Replace and any other action throw
        /// InvalidOperationException on the UI thread call. Reset disposes every card and leaves
        /// the list empty. Add appends one card per new wall and leaves ordering to the sorted
        /// view. Remove matches cards by WallId, skips walls that have no card, and disposes each
        /// card it removes.
        /// </summary>
        private void OnWallsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Reset:
                        foreach (var card in wallInformationCards)
                        {
                            card.Dispose();
                        }

                        wallInformationCards.Clear();
                        break;
                    case NotifyCollectionChangedAction.Add:
                        foreach (var wallModel in e.NewItems.Cast<Domain.Models.Wall>())
                        {
                            var newVm = CreateWallInformationCardViewModel(wallModel);
                            wallInformationCards.Add(newVm);
                        }

                        break;
                    case NotifyCollectionChangedAction.Remove:
                        foreach (var wall in e.OldItems.Cast<Domain.Models.Wall>())
                        {
                            var wallInformationCard = wallInformationCards.FirstOrDefault(w => w.Wall.WallId == wall.WallId);
                            if (wallInformationCard != null)
                            {
                                wallInformationCards.Remove(wallInformationCard);
                                wallInformationCard.Dispose();
                            }
                        }

                        break;
                    default:
                        throw new InvalidOperationException(
                            $"Unhandled NotifyCollectionChanged Action: {e.Action}");
                }
            });
        }

        /// <summary>
        /// Each card gets the shared context and a command that feeds its edit action back into
        /// SelectedWallInformationCardViewModel through EnableEditModeCommand. The command
        /// parameter is typed as the concrete WallInformationCardViewModel.
        /// </summary>
        private IWallInformationCardViewModel CreateWallInformationCardViewModel(Domain.Models.Wall wall)
        {
            var wallInfoVm = wallInformationCardVmFactory();
            wallInfoVm.Initialise(wall, editorContext, new RelayCommand<WallInformationCardViewModel>(EnableEditModeCommand));
            return wallInfoVm;
        }

        private void EnableEditModeCommand(WallInformationCardViewModel wallInformationCard)
        {
            SelectedWallInformationCardViewModel = wallInformationCard;
        }

        private async Task OnAutoCreateWallsForDisplayGroupsCommandAsync()
        {
            // A Yes answer becomes autoStartWalls = true and any other result becomes false. Only
            // DesktopServerServiceException is caught and shown through the client's notification
            // helper; other exceptions leave this method.
            var autoStartWalls = messageBoxWrapper.Show(
                                     translate.Element(
                                         "WallManagement",
                                         "0027",
                                         "Would you like to start new Walls now?\nYou will be able to start them manually later."),
                                     translate.Element("WallManagement", "0028", "Start Walls"),
                                     MessageBoxButton.YesNo)
                                 == MessageBoxResult.Yes;

            try
            {
                await editorContext.DesktopServerClient.AutoCreateDisplayGroupWallsAsync(autoStartWalls);
            }
            catch (DesktopServerServiceException serviceException)
            {
                editorContext.DesktopServerClient.ShowLocalNotificationForServiceException(serviceException);
            }
        }
    }
}
