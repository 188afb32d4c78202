/*
 * Declares the contract for a banner's font settings view model. It exposes the font name and
 * colour, a background colour with a transparency flag, and colour-picker palettes with a focus
 * command. It raises PropertyChanged for bindings, keeps a dirty flag, and is reloaded through
 * ResetControl.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using Client.ServiceReference.WebAPI.WallServer;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.Asset.Flyout
{
    public interface IBannerFontViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        List<string> AllowedFonts { get; }
        ICommand ColourPickerFocusCommand { get; }
        Color BackgroundColour { get; set; }
        bool IsBackgroundTransparent { get; set; }
        Color FontColour { get; set; }
        string FontName { get; set; }
        ObservableCollection<ColorItem> StandardColours { get; }
        ObservableCollection<ColorItem> RecentColours { get; }
        bool IsDirty { get; set; }
        /// <summary>
        /// Takes the banner edit DTO together with the list of font names to offer.
        /// </summary>
        void ResetControl(BannerDefinitionEditDto editDto, List<string> fonts);
    }
}
