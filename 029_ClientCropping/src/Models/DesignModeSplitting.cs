/*
 * Models the split of a source into a grid of up to 16 named cells, with change notification and a
 * dirty flag. Initialise records the source size, derives the largest column and row counts
 * allowed by a 220x180 minimum cell size, and builds the cells. The Splitting*Change methods
 * validate a requested grid before applying it. Changing a count rebuilds the cell list in
 * row-major order, or replaces it with copies of a supplied list. Edits to a cell come back
 * through two relay commands, which wrap them in command objects run by the command manager passed
 * to Initialise.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Client.Cropping.Commands;
using Client.Cropping.Exception;
using Client.Domain.Annotations;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using ICommandManager = Client.Common.Commands.ICommandManager;

namespace Client.Cropping.Models
{
    public class DesignModeSplitting : INotifyPropertyChanged
    {
        /// <summary>
        /// Minimum cell size in source pixels. Initialise divides the source size by it to get
        /// maxColumn and maxRow.
        /// </summary>
        private const int MinCellWidth = 220;
        private const int MinCellHeight = 180;
        
        private readonly ITranslate translate;
        
        /// <summary>
        /// Shared by every cell built here. A cell's Name and Appended setters execute these
        /// commands instead of storing the value.
        /// </summary>
        private readonly ICommand cellSetNameChanged;
        private readonly ICommand cellSetAppendedChanged;

        /// <summary>
        /// Upper bounds for the column and row counts. Both are 0 until Initialise runs, and until
        /// then every count change is rejected.
        /// </summary>
        private int maxColumn;

        private int maxRow;

        private bool isDirty;

        private string masterSplittingName;

        private int rowCount;

        private int columnCount;

        private double rowHeight;

        private double columnWidth;

        private Size originalSize;

        private ICommandManager commandManager;

        /// <summary>
        /// The backing counts are set to 2 first, so the RowCount and ColumnCount setters see no
        /// change and return early. That leaves IsDirty false and builds no cells before a source
        /// size is known.
        /// </summary>
        public DesignModeSplitting(ITranslate translate)
        {
            this.translate = translate;
            SplittingModels = new ObservableCollection<SplittingModel>();

            cellSetNameChanged = new RelayCommand<CellChangeModel>(CellNameChanged);
            cellSetAppendedChanged = new RelayCommand<CellChangeModel>(CellAppendedChanged);
            
            rowCount = 2;
            columnCount = 2;
            RowCount = 2;
            ColumnCount = 2;
            ColumnWidth = 1;
            RowHeight = 1;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        public bool IsDirty
        {
            get => isDirty;
            private set
            {
                if (value == isDirty) return;
                isDirty = value;
                OnPropertyChanged();
            }
        }

        public string MasterSplittingName
        {
            get => masterSplittingName;

            set
            {
                if (value == masterSplittingName) return;
                masterSplittingName = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each real change marks the model dirty and rebuilds every cell, discarding per-cell
        /// names and suffixes.
        /// </summary>
        public int ColumnCount
        {
            get => columnCount;

            set
            {
                if (value == columnCount) return;
                columnCount = value;
                IsDirty = true;
                CreateSplittingModels();
                OnPropertyChanged();
            }
        }

        public int RowCount
        {
            get => rowCount;

            set
            {
                if (value == rowCount) return;
                rowCount = value;
                IsDirty = true;
                CreateSplittingModels();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CreateSplittingModels sets this to the source height divided by the row count. Assigning
        /// it does not mark the model dirty.
        /// </summary>
        public double RowHeight
        {
            get => rowHeight;

            set
            {
                if (value == rowHeight) return;
                rowHeight = value;
                OnPropertyChanged();
            }
        }

        public double ColumnWidth
        {
            get => columnWidth;

            set
            {
                if (value == columnWidth) return;
                columnWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The methods here clear and refill this collection rather than replacing the instance.
        /// </summary>
        public ObservableCollection<SplittingModel> SplittingModels { get; set; }

        public void ClearIsDirty()
        {
            IsDirty = false;
        }

        /// <summary>
        /// Setting the name marks the model dirty. The count setters may rebuild cells before
        /// originalSize is stored, so the final CreateSplittingModels call is needed to size the
        /// cells against the real source. Example: a 1920x1080 source gives maxColumn 8 (1920/220
        /// truncated) and maxRow 6.
        /// </summary>
        public void Initialise(ISourceDefinition source, Size originalSize, Size minCrop, ICommandManager commandManager)
        {
            MasterSplittingName = source.Name + translate.Element("CroppingControl", "0019", @"_Split");
            RowCount = 2;
            ColumnCount = 2;
            this.commandManager = commandManager;
            maxColumn = originalSize.Width / MinCellWidth;
            maxRow = originalSize.Height / MinCellHeight;
            this.originalSize = originalSize;
            CreateSplittingModels();
        }

        /// <summary>
        /// Checks run in order: range 1 to maxColumn, then at most 16 cells with the current rows,
        /// then not a 1x1 grid. Any failure throws a translated message before anything changes.
        /// Example: with 3 rows, 6 columns would make 18 cells and is rejected.
        /// </summary>
        public void SplittingColumnChange(int column, List<SplittingModel> splittingCells = null)
        {
            if (column > maxColumn || column < 1)
            {
                var columns = translate.Element("CroppingControl", "0029", @"Columns");
                throw new InvalidSplittingOperationException(
                    translate.Element("CroppingControl", "0031", @"{0} must be between {1} and {2}", columns,
                        1, maxColumn) + @", " + translate.Element("CroppingControl", "0049", @"due to minimum cell size of {0}x{1}", MinCellWidth, MinCellHeight));
            }
            if (column * rowCount > 16)
            {
                throw new InvalidSplittingOperationException(translate.Element("CroppingControl", "0032", @"Cell count limited to 16. Number entered would exceed this limit."));
            }
            if (column == 1 && RowCount == 1)
            {
                throw new InvalidSplittingOperationException(translate.Element("CroppingControl", "0033", @"Rows and Columns can not both be 1, as this would not result in a split."));
            }

            // The setter rebuilds the cells if the count changed. SetSplittingModelList then
            // either rebuilds them again or overwrites them with copies of the supplied cells.
            ColumnCount = column;
            SetSplittingModelList(splittingCells);
        }

        /// <summary>
        /// Mirror of SplittingColumnChange: the row count is checked against maxRow, the current
        /// column count and the 1x1 rule.
        /// </summary>
        public void SplittingRowChange(int row, List<SplittingModel> splittingCells = null)
        {
            if (row > maxRow || row < 1)
            {
                var rows = translate.Element("CroppingControl", "0030", @"Rows");
                throw new InvalidSplittingOperationException(
                    translate.Element("CroppingControl", "0031",
                        @"{0} must be between {1} and {2}", rows, 1, maxRow)+ @", " + translate.Element("CroppingControl", "0049", @"due to minimum cell size of {0}x{1}", MinCellWidth, MinCellHeight));
            }

            if (row * ColumnCount > 16)
            {
                throw new InvalidSplittingOperationException(translate.Element("CroppingControl", "0032", @"Cell count limited to 16. Number entered would exceed this limit."));
            }
            if (row == 1 && ColumnCount == 1)
            {
                throw new InvalidSplittingOperationException(translate.Element("CroppingControl", "0033", @"Rows and Columns can not both be 1, as this would not result in a split."));
            }
            RowCount = row;
            SetSplittingModelList(splittingCells);
        }

        /// <summary>
        /// Validates rows and columns together, so it allows jumps that the single-count methods
        /// would refuse midway. Example: going from 8 columns by 2 rows to 4x4 directly is
        /// accepted, whereas SplittingRowChange(4) first would reject 32 cells.
        /// </summary>
        public void SplittingPresetChange(int column, int row, List<SplittingModel> splittingCells = null)
        {
            if (row > maxRow || row < 1)
            {
                throw new InvalidSplittingOperationException(
                    translate.Element("CroppingControl", "0031", @"{0} must be between {1} and {2}", @"Rows",
                        1, maxRow));
            }

            if (column > maxColumn || column < 1)
            {
                throw new InvalidSplittingOperationException(
                    translate.Element("CroppingControl", "0031", @"{0} must be between {1} and {2}", @"Columns",
                        1, maxColumn));
            }

            if (column * row > 16)
            {
                throw new InvalidSplittingOperationException(translate.Element("CroppingControl", "0032", @"Cell count limited to 16. Number entered would exceed this limit."));
            }
            if (row == 1 && column == 1)
            {
                throw new InvalidSplittingOperationException(translate.Element("CroppingControl", "0033", @"Rows and Columns can not both be 1, as this would not result in a split."));
            }
            
            // Rows are set before columns, and each setter may rebuild the cells, so the list can
            // briefly hold the new row count with the old column count before the final rebuild.
            RowCount = row;
            ColumnCount = column;
            SetSplittingModelList(splittingCells);
        }

        public void SplittingMasterNameChange(string name, List<SplittingModel> splittingCells = null)
        {
            MasterSplittingName = name;
            
            // So we raise the overriding if not using stored info, this contains override/individual name setups which we want set
            if (splittingCells is null)
            {
                foreach (var cell in SplittingModels)
                {
                    // NameChanged writes each cell's name directly, so the cell commands are not
                    // executed.
                    cell.NameChanged(name);
                }
            }
            else
            {
                SetCellModelCollection(splittingCells);
            }
        }

        /// <summary>
        /// Throws when no cell has that number. Giving a cell a name other than the master name
        /// clears its suffix; setting it back to the master name keeps whatever suffix it has.
        /// </summary>
        public void SetCellName(int cellNumber, string newCellName)
        {
            var cell = SplittingModels.FirstOrDefault(x => x.CellNumber == cellNumber);
            if (cell is null) throw new InvalidSplittingOperationException("No Cell Found");
            cell.NameChanged(newCellName);
            if (newCellName != MasterSplittingName)
            {
                cell.AppendedChanged(string.Empty);
            }
        }

        /// <summary>
        /// Throws when no cell has that number. Otherwise only the suffix changes; the name is left
        /// as it is.
        /// </summary>
        public void SetCellAppened(int cellNumber, string newCellAppended)
        {
            var cell = SplittingModels.FirstOrDefault(x => x.CellNumber == cellNumber);
            if (cell is null) throw new InvalidSplittingOperationException("No Cell Found");
            cell.AppendedChanged(newCellAppended);
        }

        /// <summary>
        /// Each supplied cell is copied through the SplittingModel copy constructor, and each copy
        /// keeps the commands of its original. An empty list leaves no cells.
        /// </summary>
        public void SetCellModelCollection(List<SplittingModel> splittingModels)
        {
            SplittingModels.Clear();
            foreach (var r in splittingModels)
            {
                SplittingModels.Add(new SplittingModel(r));
            }
        }

        private void SetSplittingModelList(List<SplittingModel> splittingCells = null)
        {
            if (splittingCells is null)
            {
                CreateSplittingModels();
                return;
            }

            SetCellModelCollection(splittingCells);
        }

        /// <summary>
        /// Cells are numbered in row-major order: with 3 columns, row 1 column 2 is cell 5. Each
        /// cell starts with the master name and its own number as text for the suffix. Sizes are in
        /// source pixels, for example 1080 high over 3 rows gives RowHeight 360.
        /// </summary>
        private void CreateSplittingModels()
        {
            SplittingModels.Clear();

            RowHeight = (double)originalSize.Height / RowCount;
            ColumnWidth = (double)originalSize.Width / ColumnCount;

            for (var i = 0; i < RowCount; ++i)
            {
                for (var j = 0; j < ColumnCount; ++j)
                {
                    var cellNumber = i * ColumnCount + j;
                    SplittingModels.Add(new SplittingModel(
                                            MasterSplittingName,
                                            cellNumber.ToString(),
                                            cellNumber,
                                            i,
                                            j,
                                            ColumnCount,
                                            RowCount,
                                            cellSetNameChanged,
                                            cellSetAppendedChanged));
                }
            }
        }

        /// <summary>
        /// Runs a name edit through the command manager, which is null until Initialise runs.
        /// InvalidSplittingOperationException is swallowed, so a rejected edit does not propagate
        /// back to the cell's setter.
        /// </summary>
        private void CellNameChanged(CellChangeModel cellChangeModel)
        {
            var splittingCellNameChangeCommand = new SplittingCellNameChangeCommand(this, cellChangeModel.CellNumber, cellChangeModel.ChangedValue);
            try
            {
                commandManager.ExecuteCommand(splittingCellNameChangeCommand);
            }
            catch (InvalidSplittingOperationException)
            {
            }
        }

        /// <summary>
        /// Same path as CellNameChanged, for the appended suffix: the edit runs as a command, and
        /// InvalidSplittingOperationException is swallowed.
        /// </summary>
        private void CellAppendedChanged(CellChangeModel cellChangeModel)
        {
            var splittingCellAppendedChangeCommand = new SplittingCellAppendedChangeCommand(this, cellChangeModel.CellNumber, cellChangeModel.ChangedValue);
            try
            {
                commandManager.ExecuteCommand(splittingCellAppendedChangeCommand);
            }
            catch (InvalidSplittingOperationException)
            {
            }
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
