/*
 * Declares the contract for a coloured border's colour options view model: border and alternate
 * colours, a flag to use carousel default colours, colour-picker palettes, a dirty flag and
 * PropertyChanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using Client.ServiceReference.WebAPI.WallServer;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.ColouredBorders
{
    public interface IColourOptionsViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        ObservableCollection<ColorItem> StandardColours { get; }
        ObservableCollection<ColorItem> RecentColours { get; }
        ICommand ColourPickerFocusCommand { get; }
        Color BorderColor { get; set; }
        Color BorderAltColor { get; set; }
        bool UseCarouselDefaultsColours { get; set; }
        bool IsDirty { get; set; }
        /// <summary>
        /// Loads from a ColourBorderDto; the bool says whether the window is a carousel window.
        /// </summary>
        void Initialise(ColourBorderDto dto, bool isCarouselWindow);
    }
}
