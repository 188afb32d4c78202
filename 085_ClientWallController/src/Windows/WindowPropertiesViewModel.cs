/*
 * Exposes a selected wall window's size, position, frame, colour, audio and border settings for
 * WPF binding. It reads through to an IWindowPropertiesModel supplied by Initialise. Until
 * Initialise runs, most getters return defaults (0, int.MaxValue, false, Colors.Red, -1) instead
 * of reading the model. Setters clamp or reject values against the model's ranges, write to the
 * region's rectangle and ask the model to apply the change. When the model reports that
 * WindowRegion changed, every dependent property is re-announced so bindings re-read the newly
 * selected window.
 */
namespace Client.WallController.Windows
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    using global::Core.Language.Interface.Language;
    using global::Core.Utility;

    using Client.Domain.Enums;
    using Client.Mvvm.Commands;
    using Client.WallController.Helpers;
    using Client.WallController.Windows.Interfaces;

    using Xceed.Wpf.Toolkit;

    public class WindowPropertiesViewModel : IWindowPropertiesViewModel, INotifyPropertyChanged
    {
        private readonly IColourPickerHelper colourPickerHelper;
        /// <summary>
        /// A fixed list of exactly two choices, built once. BorderStyleSelected can only return one
        /// of these or null.
        /// </summary>
        private readonly ObservableCollection<WindowStyleSelection> windowBorderStyles;

        private IWindowPropertiesModel windowPropertiesModel;
        private ISaveAssetViewModel saveAssetViewModel;
        private bool isSettingPopUpOpen;
        /// <summary>
        /// Snapshot of the frame style, taken at Initialise and whenever the settings pop-up opens
        /// or closes. FrameStyle's setter compares against this snapshot, not against the model's
        /// current value.
        /// </summary>
        private ColourFrameStyle previousFrameStyle;

        public WindowPropertiesViewModel(IColourPickerHelper colourPickerHelper, ITranslate translate, ISaveAssetViewModel saveAssetViewModel)
        {
            // Assigned through the property, but no handler can be attached yet, so the
            // notification it raises reaches nobody.
            this.SaveAssetViewModel = saveAssetViewModel;
            this.colourPickerHelper = colourPickerHelper;

            ValueGuard.ThrowIfNull(translate, nameof(translate));

            this.windowBorderStyles = new ObservableCollection<WindowStyleSelection>
            {
                new WindowStyleSelection(translate.Element("WindowProperties", "0001", "No title bar"), WindowStyle.None),
                new WindowStyleSelection(translate.Element("WindowProperties", "0003", "Title bar"), WindowStyle.ThreeDBorderWindow)
            };

            this.StandardColours = new ObservableCollection<ColorItem>();
            this.RecentColours = new ObservableCollection<ColorItem>();
            this.RecentColours.CollectionChanged += this.RecentColoursOnCollectionChanged;
            this.ColourPickerFocusCommand = new RelayCommand(this.ColourPickerFocus);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ISaveAssetViewModel SaveAssetViewModel
        {
            get
            {
                return this.saveAssetViewModel;
            }
            set
            {
                // Reference comparison: only a different instance raises PropertyChanged.
                if (this.saveAssetViewModel == value)
                {
                    return;
                }

                this.saveAssetViewModel = value;
                this.OnPropertyChanged();
            }
        }

        public ICommand ColourPickerFocusCommand { get; }

        /// <summary>
        /// When a range is missing, the bounds fall back to 0 and int.MaxValue, so the setters'
        /// clamping places no real limit on that side.
        /// </summary>
        public double MinWidth => this.windowPropertiesModel?.WidthRange?.Minimum ?? 0;

        public double MaxWidth => this.windowPropertiesModel?.WidthRange?.Maximum ?? int.MaxValue;

        public double MinHeight => this.windowPropertiesModel?.HeightRange?.Minimum ?? 0;

        public double MaxHeight => this.windowPropertiesModel?.HeightRange?.Maximum ?? int.MaxValue;

        public double MinX => this.windowPropertiesModel?.XRange?.Minimum ?? 0;

        public double MaxX => this.windowPropertiesModel?.XRange?.Maximum ?? int.MaxValue;

        public double MinY => this.windowPropertiesModel?.YRange?.Minimum ?? 0;

        public double MaxY => this.windowPropertiesModel?.YRange?.Maximum ?? int.MaxValue;

        /// <summary>
        /// True only when a region exists and is not anchored. With no region the comparison is
        /// null against false, which yields false.
        /// </summary>
        public bool AreDimensionEditable => this.windowPropertiesModel?.WindowRegion?.IsAnchored == false;

        public double Width
        {
            get
            {
                return this.windowPropertiesModel.WindowRegion?.WindowRect.Width ?? 0;
            }
            set
            {
                if (this.windowPropertiesModel.WindowRegion?.WindowRect == null)
                {
                    return;
                }

                // Out-of-range widths are clamped rather than rejected. With MinWidth 100 and
                // MaxWidth 1920, setting 50 stores 100 and setting 3000 stores 1920.
                var newValue = value;

                if (newValue < this.MinWidth)
                {
                    newValue = this.MinWidth;
                }

                if (newValue > this.MaxWidth)
                {
                    newValue = this.MaxWidth;
                }

                this.windowPropertiesModel.WindowRegion.WindowRect.Width = newValue;
                // The rectangle is updated locally first so the getter reflects the new width at
                // once. SetRegionWidthAsync is not awaited, so the setter returns before it
                // finishes.
                this.windowPropertiesModel.SetRegionWidthAsync(newValue);

                this.OnPropertyChanged();
            }
        }

        public double Height
        {
            get
            {
                return this.windowPropertiesModel.WindowRegion?.WindowRect.Height ?? 0;
            }
            set
            {
                if (this.windowPropertiesModel?.WindowRegion?.WindowRect == null)
                {
                    return;
                }

                // Same clamp as Width, using the height range.
                var newValue = value;

                if (newValue < this.MinHeight)
                {
                    newValue = this.MinHeight;
                }

                if (newValue > this.MaxHeight)
                {
                    newValue = this.MaxHeight;
                }

                this.windowPropertiesModel.WindowRegion.WindowRect.Height = newValue;
                this.windowPropertiesModel.SetRegionHeightAsync(newValue);

                this.OnPropertyChanged();
            }
        }

        public double X
        {
            get
            {
                // Reads the range's Value rather than WindowRect.X, so the shown position is the
                // one the model's range holds.
                return this.windowPropertiesModel?.XRange?.Value ?? 0;
            }
            set
            {
                if (this.windowPropertiesModel?.WindowRegion?.WindowRect == null)
                {
                    return;
                }

                // Unlike Width and Height, position is not clamped. A value outside MinX to MaxX
                // is dropped with no write and no notification; for example, 2000 with MaxX 1920
                // leaves everything unchanged.
                if (value < this.MinX || value > this.MaxX)
                {
                    return;
                }

                this.windowPropertiesModel.WindowRegion.WindowRect.X = value;
                // The other coordinate comes from the Y getter, which reads YRange.Value. The pair
                // sent is therefore the new X with the model's current Y.
                this.windowPropertiesModel.SetRegionPositionAsync(value, this.Y);

                this.OnPropertyChanged();
            }
        }

        public double Y
        {
            get
            {
                return this.windowPropertiesModel?.YRange?.Value ?? 0;
            }
            set
            {
                if (this.windowPropertiesModel?.WindowRegion?.WindowRect == null)
                {
                    return;
                }

                if (value < this.MinY || value > this.MaxY)
                {
                    return;
                }

                this.windowPropertiesModel.WindowRegion.WindowRect.Y = value;
                // Mirror of X: the new Y is sent together with the X getter's XRange.Value.
                this.windowPropertiesModel.SetRegionPositionAsync(this.X, value);

                this.OnPropertyChanged();
            }
        }

        public bool MaintainAspectRatio
        {
            get { return this.windowPropertiesModel?.MaintainAspectRatio ?? false; }
            set
            {
                this.windowPropertiesModel.MaintainAspectRatio = value;
                this.OnPropertyChanged();
            }
        }

        public bool AreDimensionsLinked
        {
            get { return this.windowPropertiesModel?.AreDimensionsLinked ?? false; }
            set
            {
                this.windowPropertiesModel.AreDimensionsLinked = value;
                this.OnPropertyChanged();
            }
        }

        public ColourFrameStyle FrameStyle
        {
            get
            {
                return this.windowPropertiesModel?.FrameStyle ?? ColourFrameStyle.None;
            }
            set
            {
                // Compared to the snapshot rather than the model. If the snapshot is None, setting
                // None does nothing; setting any other style writes it and moves the snapshot to
                // it.
                if (this.previousFrameStyle == value)
                {
                    return;
                }

                this.windowPropertiesModel.FrameStyle = value;
                this.previousFrameStyle = value;
                this.OnPropertyChanged();
            }
        }

        public Color UserDefinedColour
        {
            get
            {
                // Red is shown until a model is attached.
                return this.windowPropertiesModel?.UserDefinedColour ?? Colors.Red;
            }
            set
            {
                this.windowPropertiesModel.UserDefinedColour = value;
                this.OnPropertyChanged();
            }
        }

        public int WindowId
        {
            get
            {
                // -1 marks that no window number is available because the model, region or
                // properties are absent.
                return this.windowPropertiesModel?.WindowRegion?.WindowProperties?.CommandLineWindowNumber ?? -1;
            }
            set
            {
                // Passed to the model as is; no range check is made here.
                this.windowPropertiesModel.SetWindowId(value);
                this.OnPropertyChanged();
            }
        }
        public bool IsWindowSelected => this.windowPropertiesModel?.WindowRegion != null;

        public ObservableCollection<WindowStyleSelection> WindowBorderStyles => this.windowBorderStyles;

        public bool IsAudioSupported => this.windowPropertiesModel?.WindowRegion?.IsAudioSupportedOnCurrentSource ?? false;

        public bool IsAudioEnabled
        {
            get
            {
                return this.windowPropertiesModel?.WindowRegion?.IsAudioEnabled ?? false;
            }
            set
            {
                this.windowPropertiesModel.WindowRegion.IsAudioEnabled = value;
                this.OnPropertyChanged();
            }
        }

        public bool IsSettingPopUpOpen
        {
            get
            {
                return this.isSettingPopUpOpen;
            }
            set
            {
                if (this.isSettingPopUpOpen == value)
                {
                    return;
                }

                // The snapshot is retaken on every open and close, so FrameStyle's equality check
                // compares against the style current at the last toggle.
                this.previousFrameStyle = this.FrameStyle;
                this.isSettingPopUpOpen = value;
                this.OnPropertyChanged();
            }
        }

        public ObservableCollection<ColorItem> StandardColours { get; private set; }

        public ObservableCollection<ColorItem> RecentColours { get; private set; }

        public bool SourceColourEnabled
        {
            get
            {
                // Enabled unless the model marks the window as a template; with no model attached
                // this is true.
                return this.windowPropertiesModel?.IsWindowTemplate != true;
            }
        }

        public WindowStyleSelection BorderStyleSelected
        {
            get
            {
                // Matches the region's WindowStyle against the two offered styles. Any other
                // style, or no region, yields null so no item is selected.
                return this.windowBorderStyles.FirstOrDefault(x => x.WindowStyle == this.windowPropertiesModel?.WindowRegion?.WindowStyle);
            }
            set
            {
                // Setting the style the region already has, or setting one when there is no
                // region, changes nothing and raises nothing.
                if (this.windowPropertiesModel?.WindowRegion == null ||
                    this.windowPropertiesModel.WindowRegion.WindowStyle == value.WindowStyle)
                {
                    return;
                }

                this.windowPropertiesModel.WindowRegion.WindowStyle = value.WindowStyle;
                this.OnPropertyChanged();
            }
        }

        public bool DisplaySaveAssetButton
        {
            get
            {
                return this.windowPropertiesModel?.DisplaySaveAssetButton ?? false;
            }
        }

        public void Initialise(IWindowPropertiesModel windowPropertiesModel, ISaveAssetViewModel saveAssetViewModel)
        {
            this.windowPropertiesModel = windowPropertiesModel;
            this.SaveAssetViewModel = saveAssetViewModel;
            this.SaveAssetViewModel.Initialise(windowPropertiesModel);

            // Each call adds a handler to the given model and none is removed here, so each
            // attachment of the same model adds another subscription.
            windowPropertiesModel.PropertyChanged += this.WindowPropertiesModelPropertyChanged;

            // Standard colours are rebuilt from the helper on every Initialise, replacing any
            // previous entries.
            this.StandardColours.Clear();
            foreach (var item in this.colourPickerHelper.GetStandardColorItems(255))
            {
                this.StandardColours.Add(item);
            }

            // Snapshot the new model's style so the first FrameStyle change is compared against
            // it.
            this.previousFrameStyle = this.FrameStyle;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void WindowPropertiesModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a WindowRegion change is handled; other model property changes are not
            // forwarded. A new region can change every bound value, so all of them are
            // re-announced.
            if (e.PropertyName == nameof(this.windowPropertiesModel.WindowRegion))
            {
                this.OnPropertyChanged(nameof(this.Width));
                this.OnPropertyChanged(nameof(this.Height));
                this.OnPropertyChanged(nameof(this.MinWidth));
                this.OnPropertyChanged(nameof(this.MaxWidth));
                this.OnPropertyChanged(nameof(this.MinHeight));
                this.OnPropertyChanged(nameof(this.MaxHeight));
                this.OnPropertyChanged(nameof(this.X));
                this.OnPropertyChanged(nameof(this.Y));
                this.OnPropertyChanged(nameof(this.MinX));
                this.OnPropertyChanged(nameof(this.MaxX));
                this.OnPropertyChanged(nameof(this.MinY));
                this.OnPropertyChanged(nameof(this.MaxY));
                this.OnPropertyChanged(nameof(this.MaintainAspectRatio));
                this.OnPropertyChanged(nameof(this.AreDimensionsLinked));
                this.OnPropertyChanged(nameof(this.IsWindowSelected));
                this.OnPropertyChanged(nameof(this.WindowId));
                this.OnPropertyChanged(nameof(this.IsAudioEnabled));
                this.OnPropertyChanged(nameof(this.IsAudioSupported));
                this.OnPropertyChanged(nameof(this.AreDimensionEditable));
                this.OnPropertyChanged(nameof(this.BorderStyleSelected));
                this.OnPropertyChanged(nameof(this.FrameStyle));
                this.OnPropertyChanged(nameof(this.UserDefinedColour));
                this.OnPropertyChanged(nameof(this.SourceColourEnabled));
                this.OnPropertyChanged(nameof(this.SaveAssetViewModel));
                this.OnPropertyChanged(nameof(this.DisplaySaveAssetButton));
            }         
        }

        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add or remove in the recent list makes bindings re-read UserDefinedColour.
            this.OnPropertyChanged(nameof(this.UserDefinedColour));
        }

        private void ColourPickerFocus()
        {
            // Nothing to do when every recent entry has a colour, which includes an empty list.
            if (this.RecentColours.All(x => x.Color.HasValue) == true)
            {
                return;
            }

            // Example: recents [Red, empty] with a user colour of Blue not yet in the list become
            // [Red, Blue]. Blue is appended first, then the empty entry is removed, and each
            // change raises the UserDefinedColour notification through CollectionChanged.
            List<ColorItem> colorItemToRemove = this.RecentColours.Where(x => !x.Color.HasValue).ToList();
            if (colorItemToRemove.Any() && this.colourPickerHelper.ColourNotInRecentColor(this.RecentColours, this.UserDefinedColour))
            {
                this.RecentColours.Add(new ColorItem(this.UserDefinedColour, this.UserDefinedColour.ToString()));
            }

            foreach (ColorItem colorItem in colorItemToRemove)
            {
                this.RecentColours.Remove(colorItem);
            }
        }
    }
}
