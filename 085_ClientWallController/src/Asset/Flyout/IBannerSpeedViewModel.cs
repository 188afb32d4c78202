/*
 * Declares the contract for a banner's motion settings view model. Scroll and blink speeds are
 * chosen from EnumItem option lists, alongside scroll direction and text alignment. It keeps a
 * dirty flag and reloads from an edit DTO through ResetControl.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Helpers;

namespace Client.WallController.Asset.Flyout
{
    public interface IBannerSpeedViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        EnumItem<BannerScrollSpeed> ScrollSpeed { get; set; }
        List<EnumItem<BannerScrollSpeed>> ScrollSpeedOptions { get; set; }
        EnumItem<BannerBlinkSpeed> BlinkSpeed { get; set; }
        List<EnumItem<BannerBlinkSpeed>> BlinkSpeedOptions { get; set; }
        bool IsDirectionRight { get; set; }
        TextAlignment TextAlignment { get; set; }
        bool IsDirty { get; set; }
        void ResetControl(BannerDefinitionEditDto editDto);
    }
}
