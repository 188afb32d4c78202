/*
 * Heads one wall column of the role-assignment grid. It keeps IsSelected true only when every cell
 * for that wall is assigned, and IsEnabled true only when every such cell has
 * IsRoleAssignedToWall. It listens for property changes on those cells and for changes to the Rows
 * collection. ToggleAllCommand sets or clears the assignment on every cell of the column.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Utility;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels.Users
{
    public class ColumnHeaderViewModel : ViewModelBase
    {
        private readonly WallRoleAssignmentViewModel wallRoleAssignmentViewModel;
        /// <summary>
        /// A deferred LINQ query over the live Rows collection, so each enumeration sees the
        /// current rows and their cells.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<CellViewModel> matchingCells;
        private bool isSelected;
        private bool isEnabled;

        public ColumnHeaderViewModel(WallRoleAssignmentViewModel wallRoleAssignmentViewModel, SecurityWall wall)
        {
            ValueGuard.ThrowIfNull(wallRoleAssignmentViewModel, nameof(wallRoleAssignmentViewModel));
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            this.wallRoleAssignmentViewModel = wallRoleAssignmentViewModel;

            ToggleAllCommand = new RelayCommand<bool?>(ToggleAll);
            Id = wall.Id;
            Name = wall.Name;
            // Built before the flags are computed, because both Set methods enumerate this query.
            this.matchingCells = wallRoleAssignmentViewModel.Rows
                .SelectMany(row => row.Cells.Where(cell => cell.WallId == Id));
            SetIsSelectedProperty();
            SetIsEnabledProperty();
            this.wallRoleAssignmentViewModel.Rows.CollectionChanged += RowsOnCollectionChanged;
            foreach (var matchingCell in this.matchingCells)
            {
                matchingCell.PropertyChanged += CellOnPropertyChanged;
            }
        }

        public ICommand ToggleAllCommand { get; }

        public int Id { get; }

        public string Name { get; }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                OnPropertyChanged();
            }
        }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                this.isEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null and false both clear the cells; only true assigns them. The list is materialised
        /// first, so the per-cell change events raised inside the loop run against a fixed set of
        /// cells.
        /// </summary>
        private void ToggleAll(bool? isAssigned)
        {
            foreach (var cell in
            
                this.wallRoleAssignmentViewModel.Rows
                    .SelectMany(row => row.Cells.Where(cell => cell.WallId == Id))
                    .ToList())
            {
                // Each changed cell triggers CellOnPropertyChanged, so the header flags are worked
                // out again once per changed cell.
                cell.IsAssigned = isAssigned == true;
            }
        }

        private void CellOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (!(sender is CellViewModel))
            {
                return;
            }

            // Only the two properties that feed IsSelected and IsEnabled trigger a recalculation;
            // HasChanged notifications are ignored.
            if (propertyChangedEventArgs.PropertyName != nameof(CellViewModel.IsAssigned)
                && propertyChangedEventArgs.PropertyName != nameof(CellViewModel.IsRoleAssignedToWall))
            {
                return;
            }

            SetIsSelectedProperty();
            SetIsEnabledProperty();
        }

        private void SetIsSelectedProperty()
        {
            // All returns true for an empty sequence, so a wall with no cells shows as selected.
            IsSelected = this.matchingCells.All(cell => cell.IsAssigned);
        }

        private void SetIsEnabledProperty()
        {
            // Also true when the wall has no cells.
            IsEnabled = this.matchingCells.All(cell => cell.IsRoleAssignedToWall);
        }

        private void RowsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Removing before adding keeps one handler per currently matching cell, because
            // removing a handler that was never attached does nothing.
            foreach (var matchingCell in this.matchingCells)
            {
                matchingCell.PropertyChanged -= CellOnPropertyChanged;
                matchingCell.PropertyChanged += CellOnPropertyChanged;
            }

            SetIsSelectedProperty();
            SetIsEnabledProperty();
        }
    }
}
