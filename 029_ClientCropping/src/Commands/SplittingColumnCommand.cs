using System.Collections.Generic;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// Sets the number of columns of the split.
    /// </summary>
    public class SplittingColumnCommand : SplittingCommandBase
    {
        private readonly int column;
        private int oldColumn;

        public SplittingColumnCommand(DesignModeSplitting designModeSplitting, int column)
            : base(designModeSplitting)
        {
            this.column = column;
        }

        protected override void Apply(List<SplittingModel> cells)
        {
            oldColumn = cells == null ? DesignModeSplitting.ColumnCount : oldColumn;
            DesignModeSplitting.SplittingColumnChange(column, cells);
        }

        protected override void Revert(List<SplittingModel> cells)
        {
            DesignModeSplitting.SplittingColumnChange(oldColumn, cells);
        }
    }
}
