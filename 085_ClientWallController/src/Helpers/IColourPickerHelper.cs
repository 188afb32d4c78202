/*
 * Declares colour-picker helpers that build the standard ColorItem list at a given alpha and test
 * whether a colour is absent from the recent colours.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.Helpers
{
    public interface IColourPickerHelper
    {
        List<ColorItem> GetStandardColorItems(int alpha);
        bool ColourNotInRecentColor(ObservableCollection<ColorItem> recentColours, Color colour);
    }
}
