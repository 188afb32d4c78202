/*
 * Declares the contract for wall frame settings: frame colour, thickness and an enabled flag,
 * colour-picker palettes with a focus command, PropertyChanged, and Initialise with a wall.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.ViewModels.Frames
{
    public interface IWallFrameSettingsViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        ICommand ColourPickerFocusCommand { get; }
        ObservableCollection<ColorItem> StandardColours { get; }
        ObservableCollection<ColorItem> RecentColours { get; }

        Color WallFrameColour { get; set; }
        int Thickness { get; set; }
        bool IsFramesEnabled { get; set; }

        void Initialise(IWall wall);
    }
}
