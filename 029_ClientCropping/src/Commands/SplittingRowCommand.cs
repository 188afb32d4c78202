using System.Collections.Generic;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// Sets the number of rows of the split.
    /// </summary>
    public class SplittingRowCommand : SplittingCommandBase
    {
        private readonly int row;
        private int oldRow;

        public SplittingRowCommand(DesignModeSplitting designModeSplitting, int row)
            : base(designModeSplitting)
        {
            this.row = row;
        }

        protected override void Apply(List<SplittingModel> cells)
        {
            oldRow = cells == null ? DesignModeSplitting.RowCount : oldRow;
            DesignModeSplitting.SplittingRowChange(row, cells);
        }

        protected override void Revert(List<SplittingModel> cells)
        {
            DesignModeSplitting.SplittingRowChange(oldRow, cells);
        }
    }
}
