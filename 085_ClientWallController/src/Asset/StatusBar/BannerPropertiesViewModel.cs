/*
 * Exposes the selected banner region's size and position, and their permitted ranges, to a
 * status-bar editor. Initialise must be called before Width or Height is read, because those
 * getters dereference the model without a null check. Width and height setters clamp the value
 * into range, while X and Y setters drop any out-of-range value. A change is written to the
 * region's area and then passed to the model's async setter, which is not awaited. When the model
 * reports a new BannerRegion, every bound property is re-announced.
 */
namespace Client.WallController.Asset.StatusBar
{
    using System.ComponentModel;
    using Client.Mvvm;

    public class BannerPropertiesViewModel : ViewModelBase, IBannerPropertiesViewModel
    {
        private IBannerPropertiesModel bannerPropertiesModel;
        
        /// <summary>
        /// A missing range gives a minimum of 0 and a maximum of int.MaxValue, so the value is
        /// effectively unbounded.
        /// </summary>
        public double MinWidth => bannerPropertiesModel?.WidthRange?.Minimum ?? 0;

        public double MaxWidth => bannerPropertiesModel?.WidthRange?.Maximum ?? int.MaxValue;

        public double MinHeight => bannerPropertiesModel?.HeightRange?.Minimum ?? 0;

        public double MaxHeight => bannerPropertiesModel?.HeightRange?.Maximum ?? int.MaxValue;

        public double MinX => bannerPropertiesModel?.XRange?.Minimum ?? 0;

        public double MaxX => bannerPropertiesModel?.XRange?.Maximum ?? int.MaxValue;

        public double MinY => bannerPropertiesModel?.YRange?.Minimum ?? 0;

        public double MaxY => bannerPropertiesModel?.YRange?.Maximum ?? int.MaxValue;

        public double Width
        {
            get => bannerPropertiesModel.BannerRegion?.BannerArea.Width ?? 0.0;
            set
            {
                if (bannerPropertiesModel.BannerRegion?.BannerArea != null)
                {
                    var proposedWidth = value;

                    // With a minimum of 100 and a maximum of 1920, an entry of 50 becomes 100 and
                    // an entry of 5000 becomes 1920.
                    if (proposedWidth < MinWidth)
                    {
                        proposedWidth = MinWidth;
                    }

                    if (proposedWidth > MaxWidth)
                    {
                        proposedWidth = MaxWidth;
                    }
                    
                    bannerPropertiesModel.BannerRegion.BannerArea.Width = proposedWidth;
                    // The local area is updated before this call, so the getter already returns
                    // the new width while the model call runs.
                    bannerPropertiesModel.SetRegionWidthAsync(proposedWidth);
                    OnPropertyChanged(nameof(Width));
                }
            }
        }

        public double Height
        {
            get => bannerPropertiesModel.BannerRegion?.BannerArea.Height ?? 0.0;
            set
            {
                if (bannerPropertiesModel?.BannerRegion?.BannerArea != null)
                {
                    var height = value;
                    if (height < MinHeight)
                    {
                        height = MinHeight;
                    }

                    if (height > MaxHeight)
                    {
                        height = MaxHeight;
                    }

                    bannerPropertiesModel.BannerRegion.BannerArea.Height = height;
                    bannerPropertiesModel.SetRegionHeightAsync(height);
                    OnPropertyChanged(nameof(Height));
                }
            }
        }

        public double X
        {
            // The displayed X comes from the range's Value, not from BannerArea.X, which is the
            // value the setter writes.
            get => bannerPropertiesModel?.XRange?.Value ?? 0;
            set
            {
                if (bannerPropertiesModel?.BannerRegion?.BannerArea != null)
                {
                    // Unlike width and height, a position out of range is discarded without
                    // clamping and without a notification.
                    if (value < MinX || value > MaxX)
                    {
                        return;
                    }

                    bannerPropertiesModel.BannerRegion.BannerArea.X = value;
                    // The position is sent as a pair, so the current Y is passed along with the
                    // new X.
                    bannerPropertiesModel.SetRegionPositionAsync(value, Y);
                    OnPropertyChanged(nameof(X));
                }
            }
        }

        public double Y
        {
            get => bannerPropertiesModel?.YRange?.Value ?? 0;
            set
            {
                if (bannerPropertiesModel?.BannerRegion?.BannerArea != null)
                {
                    if (value < MinY || value > MaxY)
                    {
                        return;
                    }

                    bannerPropertiesModel.BannerRegion.BannerArea.Y = value;
                    bannerPropertiesModel.SetRegionPositionAsync(X, value);
                    OnPropertyChanged(nameof(Y));
                }
            }
        }

        public bool IsWindowSelected => bannerPropertiesModel?.BannerRegion != null;

        public string BannerName => bannerPropertiesModel?.BannerRegion?.Name ?? string.Empty;

        public void Initialise(IBannerPropertiesModel bannerPropertiesModel)
        {
            this.bannerPropertiesModel = bannerPropertiesModel;
            // The subscription is added on every call, and no earlier model is detached here.
            bannerPropertiesModel.PropertyChanged += WindowPropertiesModelPropertyChanged;
        }

        private void WindowPropertiesModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other model property are ignored; only a new region refreshes this
            // view.
            if (e.PropertyName == nameof(IBannerPropertiesModel.BannerRegion))
            {
                OnPropertyChanged(nameof(Width));
                OnPropertyChanged(nameof(Height));
                OnPropertyChanged(nameof(MinWidth));
                OnPropertyChanged(nameof(MaxWidth));
                OnPropertyChanged(nameof(MinHeight));
                OnPropertyChanged(nameof(MaxHeight));
                OnPropertyChanged(nameof(X));
                OnPropertyChanged(nameof(Y));
                OnPropertyChanged(nameof(MinX));
                OnPropertyChanged(nameof(MaxX));
                OnPropertyChanged(nameof(MinY));
                OnPropertyChanged(nameof(MaxY));
                OnPropertyChanged(nameof(IsWindowSelected));
                OnPropertyChanged(nameof(BannerName));
            }
        }
    }
}
