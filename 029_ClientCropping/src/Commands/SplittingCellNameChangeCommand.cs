using System.Collections.Generic;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// Sets the name of one cell of the split.
    /// </summary>
    public class SplittingCellNameChangeCommand : SplittingCommandBase
    {
        private readonly int cellNumber;
        private readonly string newCellName;

        public SplittingCellNameChangeCommand(DesignModeSplitting designModeSplitting, int cellNumber, string newCellName)
            : base(designModeSplitting)
        {
            this.cellNumber = cellNumber;
            this.newCellName = newCellName;
        }

        protected override void Apply(List<SplittingModel> cells)
        {
            DesignModeSplitting.SetCellName(cellNumber, newCellName);
        }

        protected override void Revert(List<SplittingModel> cells)
        {
            DesignModeSplitting.SetCellModelCollection(cells);
        }
    }
}
