using System.Collections.Generic;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// Sets the text appended to the name of one cell of the split.
    /// </summary>
    public class SplittingCellAppendedChangeCommand : SplittingCommandBase
    {
        private readonly int cellNumber;
        private readonly string newCellAppended;

        public SplittingCellAppendedChangeCommand(DesignModeSplitting designModeSplitting, int cellNumber, string newCellAppended)
            : base(designModeSplitting)
        {
            this.cellNumber = cellNumber;
            this.newCellAppended = newCellAppended;
        }

        protected override void Apply(List<SplittingModel> cells)
        {
            DesignModeSplitting.SetCellAppened(cellNumber, newCellAppended);
        }

        protected override void Revert(List<SplittingModel> cells)
        {
            DesignModeSplitting.SetCellModelCollection(cells);
        }
    }
}
