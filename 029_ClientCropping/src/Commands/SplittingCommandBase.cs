using System.Collections.Generic;
using System.Linq;
using Client.Common.Commands;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// A splitting change that keeps copies of the cells from before and after it, so that undo and
    /// redo put those cells back as they were.
    /// </summary>
    public abstract class SplittingCommandBase : IUndoableCommand
    {
        protected SplittingCommandBase(DesignModeSplitting designModeSplitting)
        {
            DesignModeSplitting = designModeSplitting;
        }

        protected DesignModeSplitting DesignModeSplitting { get; }

        protected List<SplittingModel> OldCells { get; private set; }

        protected List<SplittingModel> NewCells { get; private set; }

        public void Execute()
        {
            OldCells = CopyCells();
            Apply(null);
            NewCells = CopyCells();
        }

        public void Undo()
        {
            Revert(OldCells);
        }

        public void Redo()
        {
            Apply(NewCells);
        }

        protected abstract void Apply(List<SplittingModel> cells);

        protected abstract void Revert(List<SplittingModel> cells);

        private List<SplittingModel> CopyCells()
        {
            return DesignModeSplitting.SplittingModels.Select(cell => new SplittingModel(cell)).ToList();
        }
    }
}
