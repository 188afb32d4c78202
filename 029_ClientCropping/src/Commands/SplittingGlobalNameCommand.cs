using System.Collections.Generic;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// Sets the master name that the cells of the split are named after.
    /// </summary>
    public class SplittingGlobalNameCommand : SplittingCommandBase
    {
        private readonly string name;
        private string oldName;

        public SplittingGlobalNameCommand(DesignModeSplitting designModeSplitting, string name)
            : base(designModeSplitting)
        {
            this.name = name;
        }

        protected override void Apply(List<SplittingModel> cells)
        {
            oldName = cells == null ? DesignModeSplitting.MasterSplittingName : oldName;
            DesignModeSplitting.SplittingMasterNameChange(name, cells);
        }

        protected override void Revert(List<SplittingModel> cells)
        {
            DesignModeSplitting.SplittingMasterNameChange(oldName, cells);
        }
    }
}
