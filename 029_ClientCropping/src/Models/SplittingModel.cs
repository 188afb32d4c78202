/*
 * Represents one grid cell of a split: its position, name, appended suffix, inclusion flag and a
 * size label. The Name and Appended setters never store a value; they send a CellChangeModel
 * through the cell's command. The value is stored only when NameChanged or AppendedChanged is
 * called, and each raises the change notification. The copy constructor duplicates a cell,
 * including its commands.
 */
using System.ComponentModel;
using System.Windows.Input;
using Client.Domain.Annotations;

namespace Client.Cropping.Models
{
    public class SplittingModel: INotifyPropertyChanged
    {
        private bool isCellIncluded;
        private string name;
        private string appended;

        /// <summary>
        /// NameChanged and AppendedChanged write the fields directly, so calling them before the
        /// commands are copied executes no command.
        /// </summary>
        public SplittingModel(SplittingModel original)
        {
            NameChanged(original.Name);
            AppendedChanged(original.Appended);
            CellNumber = original.CellNumber;
            RowIndex = original.RowIndex;
            ColumnIndex = original.ColumnIndex;
            IsCellIncluded = original.IsCellIncluded;
            RatioPercentage = original.RatioPercentage;
            SetNameCommand = original.SetNameCommand;
            SetAppendedCommand = original.SetAppendedCommand;
        }

        public SplittingModel(string name, string appended, int cellNumber, int rowIndex, int columnIndex, int maxColumn, int maxRow, ICommand setNameCommand, ICommand setAppendedCommand)
        {
            NameChanged(name);
            AppendedChanged(appended);
            CellNumber = cellNumber;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            IsCellIncluded = true;
            SetNameCommand = setNameCommand;
            SetAppendedCommand = setAppendedCommand;

            // A zero count gives the label "unknown" instead of dividing by zero.
            if (maxColumn == 0 || maxRow == 0)
            {
                RatioPercentage = "unknown";
                return;
            }

            // Uses integer division: 3 columns and 2 rows give "33% - 50%".
            RatioPercentage = $"{100 / maxColumn}% - {100 / maxRow}%";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand SetNameCommand { get; set; }

        public ICommand SetAppendedCommand { get; set; }

        public string RatioPercentage { get; }

        public string Name
        {
            get => name;
            // With no command set, an assignment is dropped, and bindings keep showing the old
            // name until NameChanged is called.
            set
            {
                if (name == value)
                {
                    return;
                }

                SetNameCommand?.Execute(new CellChangeModel(value, CellNumber));
            }
        }

        public string Appended
        {
            get => appended;

            set
            {
                if (appended == value)
                {
                    return;
                }

                SetAppendedCommand?.Execute(new CellChangeModel(value, CellNumber));
            }
        }

        public int CellNumber { get; }

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        public bool IsCellIncluded
        {
            get => isCellIncluded;
            // Raises a notification on every assignment, even when the value is unchanged.
            set
            {
                isCellIncluded = value;
                OnPropertyChanged();
            }
        }

        public void NameChanged(string newName)
        {
            name = newName;
            OnPropertyChanged(nameof(Name));
        }

        public void AppendedChanged(string newAppended)
        {
            appended = newAppended;
            OnPropertyChanged(nameof(Appended));
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
