/*
 * Declares the contract for a coloured border's flash options view model. It holds easing and
 * scaling flags, a flash speed picked from an EnumItem<BorderFlashSpeed> list and a dirty flag,
 * and it loads from a ColourBorderDto.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Helpers;

namespace Client.WallController.ColouredBorders
{
    public interface IFlashOptionsViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        bool Easing { get; set; }
        bool Scaling { get; set; }
        EnumItem<BorderFlashSpeed> FlashType { get; set; }
        List<EnumItem<BorderFlashSpeed>> FlashOptions { get; set; }
        bool IsDirty { get; set; }
        void Initialise(ColourBorderDto dto);
    }
}
