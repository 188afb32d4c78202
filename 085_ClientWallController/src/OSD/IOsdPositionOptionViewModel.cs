/*
 * Declares the contract for an OSD position view model: four integer margins, an AlignmentArea, a
 * scaled flag, a local OsdPositionModel, a dirty flag, and an update from a position model.
 */
using System.ComponentModel;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.OSD.Model;

namespace Client.WallController.OSD
{
    public interface IOsdPositionOptionViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        OsdPositionModel LocalOsdPositionModel { get; }
        int LeftMargin { get; set; }
        int RightMargin { get; set; }
        int TopMargin { get; set; }
        int BottomMargin { get; set; }
        AlignmentArea Alignment { get; set; }
        bool IsOsdScaled { get; set; }
        bool IsDirty { get; set; }
        void UpdateOsdPositionModel(OsdPositionModel osdPositionModel);
    }
}
