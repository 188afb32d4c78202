/*
 * Exposes the wall's frame settings (enabled flag, thickness and colour) for binding and writes
 * edits straight into the wall's WallFrameModel. Each setter changes the model, starts an
 * unawaited upload of the whole model through the wall's service proxy, then raises
 * PropertyChanged. Changes reported by the wall arrive through WallFrameChanged and refresh all
 * three properties. Initialise must run before any setter, because the setters dereference the
 * wall without a null check. The recent-colour list is tidied when the colour picker gets focus.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.EventArgsModels;
using Client.WallController.Helpers;
using Diagnostics.Logging;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.ViewModels.Frames
{
    public class WallFrameSettingsViewModel : ViewModelBase, IWallFrameSettingsViewModel
    {
        private readonly IColourPickerHelper colourPickerHelper;
        private IWall wall;

        public WallFrameSettingsViewModel(IColourPickerHelper colourPickerHelper)
        {
            this.colourPickerHelper = colourPickerHelper;
            StandardColours = new ObservableCollection<ColorItem>();
            RecentColours = new ObservableCollection<ColorItem>();
            RecentColours.CollectionChanged += RecentColoursOnCollectionChanged;

            ColourPickerFocusCommand = new RelayCommand(ColourPickerFocus);
        }

        public ICommand ColourPickerFocusCommand { get; }

        public ObservableCollection<ColorItem> StandardColours { get; private set; }

        public ObservableCollection<ColorItem> RecentColours { get; private set; }

        public Color WallFrameColour
        {
            // Before Initialise, or without a frame model, the getters return mid grey, 0 and
            // false.
            get => wall?.WallFrameModel?.WallFrameColour ?? Color.FromRgb(128, 128, 128);
            set
            {
                // An unchanged value skips both the upload and the notification.
                if (wall.WallFrameModel.WallFrameColour == value)
                {
                    return;
                }
                wall.WallFrameModel.WallFrameColour = value;
                UpdateModel();

                OnPropertyChanged();
            }
        }

        public int Thickness
        {
            get => wall?.WallFrameModel?.Thickness ?? 0;
            set
            {
                if (wall.WallFrameModel.Thickness == value)
                {
                    return;
                }

                wall.WallFrameModel.Thickness = value;
                UpdateModel();

                OnPropertyChanged();
            }
        }

        public bool IsFramesEnabled
        {
            get => wall?.WallFrameModel?.FramesEnabled ?? default;
            set
            {
                if (wall.WallFrameModel.FramesEnabled == value)
                {
                    return;
                }

                wall.WallFrameModel.FramesEnabled = value;

                UpdateModel();
                OnPropertyChanged();
            }
        }

        public void Initialise(IWall wall)
        {
            this.wall = wall;
            this.wall.WallClosing += WallOnWallClosing;
            this.wall.WallFrameChanged += WallOnWallFrameChanged;

            // The standard colours are rebuilt on each Initialise call.
            StandardColours.Clear();

            foreach (var standardColor in colourPickerHelper.GetStandardColorItems(255))
            {
                StandardColours.Add(standardColor);
            }

            // All three properties are raised because their getters now read from the new wall.
            OnPropertyChanged(nameof(IsFramesEnabled));
            OnPropertyChanged(nameof(Thickness));
            OnPropertyChanged(nameof(WallFrameColour));
        }

        private void WallOnWallFrameChanged(object sender, EventArgs e)
        {
            // Events carrying any other argument type are ignored.
            if (!(e is WallFrameChangeEventArgs))
            {
                return;
            }

            OnPropertyChanged(nameof(Thickness));
            OnPropertyChanged(nameof(IsFramesEnabled));
            OnPropertyChanged(nameof(WallFrameColour));
        }

        private void WallOnWallClosing(object sender, EventArgs e)
        {
            // Only WallFrameChanged is detached; the WallClosing handler stays subscribed.
            wall.WallFrameChanged -= WallOnWallFrameChanged;
        }

        /// <summary>
        /// async void, so setters continue without waiting; exceptions are logged and not rethrown,
        /// which leaves the local model changed if the upload fails.
        /// </summary>
        private async void UpdateModel()
        {
            try
            {
                await UpdateFrameModel();
            }
            catch (Exception ex)
            {
                NativeDiagnostics.Exception(ex);
            }
        }

        private async System.Threading.Tasks.Task UpdateFrameModel()
        {
            await wall.Connection.ServiceInstance.UpdateWallFrameModelAsync(wall.WallFrameModel);
        }

        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the recent colours re-raises WallFrameColour so bindings reread it.
            OnPropertyChanged(nameof(WallFrameColour));
        }

        private void ColourPickerFocus()
        {
            // Entries without a Color are treated as recently added placeholders; if there are
            // none, there is nothing to tidy.
            if (RecentColours.All(x => x.Color.HasValue))
            {
                return;
            }
            var recentlyAddedColours = RecentColours.Where(x => !x.Color.HasValue).ToList();

            // Example: with recent colours [Red, no colour] and a Blue frame not already listed,
            // Blue is added and the placeholder removed, leaving [Red, Blue].
            if (recentlyAddedColours.Any() &&
                colourPickerHelper.ColourNotInRecentColor(RecentColours, WallFrameColour))
            {
                RecentColours.Add(new ColorItem(WallFrameColour, WallFrameColour.ToString()));
            }

            foreach (var colorItem in recentlyAddedColours)
            {
                RecentColours.Remove(colorItem);
            }
        }
    }
}
