/*
 * Exposes the bindable window properties for the panel: size and position with their bounds,
 * aspect and link flags, window id, border styles, the save-asset view model and audio state.
 * Initialise receives the underlying IWindowPropertiesModel together with the save-asset view
 * model.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Client.WallController.Windows.Interfaces
{
    public interface IWindowPropertiesViewModel
    {
        /// <summary>
        /// Declared here directly rather than inherited from INotifyPropertyChanged, unlike
        /// IWindowPropertiesModel.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        double MinWidth { get; }
        double MaxWidth { get; }
        double MinHeight { get; }
        double MaxHeight { get; }
        double MinX { get; }
        double MaxX { get; }
        double MinY { get; }
        double MaxY { get; }
        bool AreDimensionEditable { get; }
        double Width { get; set; }
        double Height { get; set; }
        double X { get; set; }
        double Y { get; set; }
        bool MaintainAspectRatio { get; set; }
        bool AreDimensionsLinked { get; set; }
        int WindowId { get; set; }
        bool IsWindowSelected { get; }
        ObservableCollection<WindowStyleSelection> WindowBorderStyles { get; }
        ISaveAssetViewModel SaveAssetViewModel { get; set; }
        bool IsAudioSupported { get; }
        bool IsAudioEnabled { get; set; }

        void Initialise(IWindowPropertiesModel windowPropertiesModel, ISaveAssetViewModel saveAssetViewModel);
    }
}
