using System.Collections.Generic;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// Sets both the number of columns and of rows of the split.
    /// </summary>
    public class SplittingPresetCommand : SplittingCommandBase
    {
        private readonly int column;
        private readonly int row;
        private int oldColumn;
        private int oldRow;

        public SplittingPresetCommand(DesignModeSplitting designModeSplitting, int column, int row)
            : base(designModeSplitting)
        {
            this.column = column;
            this.row = row;
        }

        protected override void Apply(List<SplittingModel> cells)
        {
            if (cells == null)
            {
                oldColumn = DesignModeSplitting.ColumnCount;
                oldRow = DesignModeSplitting.RowCount;
            }

            DesignModeSplitting.SplittingPresetChange(column, row, cells);
        }

        protected override void Revert(List<SplittingModel> cells)
        {
            DesignModeSplitting.SplittingPresetChange(oldColumn, oldRow, cells);
        }
    }
}
