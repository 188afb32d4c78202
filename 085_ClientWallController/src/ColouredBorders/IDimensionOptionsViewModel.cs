/*
 * Declares the contract for a coloured border's dimension view model, holding four integer border
 * widths, a linked flag, a dirty flag, and an Initialise that takes a ColourBorderDto.
 */
using System.ComponentModel;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.ColouredBorders
{
    public interface IDimensionOptionsViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        int LeftBorderWidth { get; set; }
        int TopBorderWidth { get; set; }
        int RightBorderWidth { get; set; }
        int BottomBorderWidth { get; set; }
        bool DimensionLinked { get; set; }
        bool IsDirty { get; set; }
        void Initialise(ColourBorderDto dto);
    }
}
