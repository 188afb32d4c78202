/*
 * Builds a walls list of four design-time cards and exposes them through a WPF collection view
 * sorted by a custom comparer. The constructor creates the cards, selects the first one created,
 * then wraps the collection in its default view and installs the comparer. The commands stay null,
 * CanCreateWalls is always true, and Initialise does nothing.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Shared.WallIcons.Models;
using Client.Domain.Models;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;
using Shared.Data.Enums;

namespace Client.WallManagement.ViewModels.DesignTime
{
    public class DesignTimeWallsListViewModel : IWallsListViewModel
    {
        public DesignTimeWallsListViewModel()
        {
            // The first card is an expanded "Test Wall 1" with a grid icon, medium blue, running,
            // and IsNoneBlueprintWall false. The other three are identical collapsed "Test Wall 2"
            // cards with a car icon, light red, the error state and IsNoneBlueprintWall true; the
            // first of those three also has IsSelected true.
            ObservableCollection<IWallInformationCardViewModel> cards = new ObservableCollection<IWallInformationCardViewModel>
            {
                new DesignTimeWallInformationCardViewModel
                {
                // Initialiser values are applied after the card constructor, so they overwrite its
                // name, icon, colour and states. Cards that set no Wall keep the constructor's
                // Wall, with CLI port 9899 and its display group.
                IsExpanded = true,
                WallName = "Test Wall 1",
                WallIcon = WallIcons.Icons.First(i => i.Name == "Grid"),
                WallColor = WallColors.Colors.First(i => i.Name == "Medium Blue").Color,
                ConfigState = WallConfigState.NoConfiguration,
                OperationalState = WallOperationalState.Running,
                IsNoneBlueprintWall = false,
                    Wall = new Wall
                    {
                        ShowInWebUi = true,
                        AutoStart = true,
                CLIPort=43000,
                        CollaborationPort = 10500,
                        WallPort = 8081
                }
                },
                new DesignTimeWallInformationCardViewModel
                {
                IsExpanded = false,
                IsSelected = true,
                WallName = "Test Wall 2",
                WallIcon = WallIcons.Icons.First(i => i.Name == "Car"),
                WallColor = WallColors.Colors.First(i => i.Name == "Light Red").Color,
                ConfigState = WallConfigState.DifferentFromServerL5X,
                OperationalState = WallOperationalState.Error,
                IsNoneBlueprintWall = true
                },
                new DesignTimeWallInformationCardViewModel
                {
                IsExpanded = false,
                WallName = "Test Wall 2",
                WallIcon = WallIcons.Icons.First(i => i.Name == "Car"),
                WallColor = WallColors.Colors.First(i => i.Name == "Light Red").Color,
                ConfigState = WallConfigState.DifferentFromServerL5X,
                OperationalState = WallOperationalState.Error,
                IsNoneBlueprintWall = true
                },
                new DesignTimeWallInformationCardViewModel
                {
                IsExpanded = false,
                WallName = "Test Wall 2",
                WallIcon = WallIcons.Icons.First(i => i.Name == "Car"),
                WallColor = WallColors.Colors.First(i => i.Name == "Light Red").Color,
                ConfigState = WallConfigState.DifferentFromServerL5X,
                OperationalState = WallOperationalState.Error,
                IsNoneBlueprintWall = true
                }
            };

            // Points at "Test Wall 1", the first card in insertion order, before sorting is
            // applied. It is set independently of each card's own IsSelected flag.
            SelectedWallInformationCardViewModel = cards.FirstOrDefault();
            // For a list such as this ObservableCollection, WPF's default view is a
            // ListCollectionView, which the cast below depends on. The comparer then sets the
            // display order only; the cards collection keeps its insertion order.
            WallCards = CollectionViewSource.GetDefaultView(cards);

            // Custom sorted based on Blueprint first
            ((ListCollectionView)WallCards).CustomSort = new Comparers.SortWallCardsWithBlueprintFirstComparer();
        }
        /// <summary>
        /// Neither command is assigned, so both stay null.
        /// </summary>
        public RelayCommand AutoCreateWallsForDisplayGroupsCommand { get; }

        public RelayCommand AddWallCommand { get; }

        public IWallInformationCardViewModel SelectedWallInformationCardViewModel { get; set; }

        public ICollectionView WallCards { get; }

        public bool CanCreateWalls => true;

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
        }
    }
}
