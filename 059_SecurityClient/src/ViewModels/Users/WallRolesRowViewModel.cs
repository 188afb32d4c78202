/*
 * Represents one wall as a row: a name, which goes through ValueGuard, and an observable list of
 * cell view models. GetChangedCells returns a list copy of the cells whose HasChanged is set, so
 * the result does not follow later edits to Cells.
 */
namespace Security.Client.ViewModels.Users
{
    using global::Client.Mvvm;
    using Core.Utility;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class WallRolesRowViewModel : ViewModelBase
    {
        private ObservableCollection<CellViewModel> cells;

        public WallRolesRowViewModel(string wallName)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(wallName, "wallName");

            this.Name = wallName;
            this.Cells = new ObservableCollection<CellViewModel>();
        }

        public string Name
        {
            get;
            private set;
        }

        public ObservableCollection<CellViewModel> Cells
        {
            get
            {
                return this.cells;
            }
            set
            {
                this.cells = value;
                this.OnPropertyChanged("Cells");
            }
        }

        public IEnumerable<CellViewModel> GetChangedCells()
        {
            return (from cell in this.Cells where cell.HasChanged select cell).ToList();
        }
    }
}
