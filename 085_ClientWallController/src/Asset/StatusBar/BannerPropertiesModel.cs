/*
 * Backs a properties panel for one selected banner region. It keeps four DoubleRangeProperty
 * values (width, height, X and Y) whose value and limits are worked out from the region's
 * BannerArea and the wall bounds. The SetRegion methods clamp requested sizes and positions to the
 * wall, write them into BannerArea and send the region to the wall through MoveResizeBanner.
 * Initialise must run before a region is selected, because the BannerRegion setter and the setters
 * read wall. The selection is dropped when its region leaves the wall's banner collection, and
 * moves of the current region refresh the ranges.
 */
namespace Client.WallController.Asset.StatusBar
{
    using System;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;

    using Client.Domain.Asset;
    using Client.Domain.Models;
    using Client.Mvvm;
    using Client.WallController.Windows;

    /// <summary>
    ///     The banner properties view model that controls the properties displayed in the application footprint.
    /// </summary>
    public class BannerPropertiesModel : ViewModelBase, IBannerPropertiesModel
    {
        /// <summary>
        ///     The minimum width of a banner region.
        /// </summary>
        private const int MinWidth = 160;

        /// <summary>
        ///     The minimum size in points.
        /// </summary>
        private const int MinPt = 6;

        /// <summary>
        ///     The maximum size in points.
        /// </summary>
        private const int MaxPt = 450;

        /// <summary>
        ///     The window displaying the current banner area.
        /// </summary>
        private IBannerRegion bannerRegion;
        /// <summary>
        /// Set by Initialise and read by the BannerRegion setter and every SetRegion method, so it
        /// must be set before they run.
        /// </summary>
        private IWall wall;
        /// <summary>
        /// Cached topology, refreshed when a region is selected and in ClipToScreenBounds. While it
        /// is null, the range updates pin their limits to the input value and the height and width
        /// setters return early.
        /// </summary>
        private WallTopology wallTopology;

        /// <summary>
        ///     The boolean used to break loops of constant callbacks.
        /// </summary>
        private bool breakCallbackLoops;

        /// <summary>
        /// Each range starts with all three arguments equal: width at 160 px, height at 6 and X and
        /// Y at 0.
        /// </summary>
        public BannerPropertiesModel()
        {
            WidthRange = new DoubleRangeProperty(MinWidth, MinWidth, MinWidth);
            HeightRange = new DoubleRangeProperty(MinPt, MinPt, MinPt);
            XRange = new DoubleRangeProperty(0, 0, 0);
            YRange = new DoubleRangeProperty(0, 0, 0);
            wallTopology = null;
            breakCallbackLoops = false;
        }

        public DoubleRangeProperty WidthRange { get; private set; }

        public DoubleRangeProperty HeightRange { get; private set; }

        public DoubleRangeProperty XRange { get; }

        public DoubleRangeProperty YRange { get; }

        public IBannerRegion BannerRegion
        {
            get => bannerRegion;
            // Moves the RegionMoved subscription from the old region to the new one, so only the
            // selected region refreshes the ranges. Setting null clears the selection but leaves
            // the last range values as they were.
            private set
            {
                if (bannerRegion != null)
                {
                    bannerRegion.RegionMoved -= CurrentRegionMoved;
                }

                bannerRegion = value;
                if (bannerRegion != null)
                {
                    bannerRegion.RegionMoved += CurrentRegionMoved;
                }

                wallTopology = wall.WallTopology;

                UpdateRangeValues();

                OnPropertyChanged(nameof(BannerRegion));
            }
        }

        public void Initialise(IWall wall)
        {
            this.wall = wall;
            ((INotifyCollectionChanged)wall.BannerRepository.BannerRegions).CollectionChanged += OnBannersCollectionChanged;
        }

        /// <summary>
        ///     Sets the banner window for this banner.
        /// </summary>
        /// <param name="region">
        ///     The banner window to use.
        /// </param>
        public void SetBannerRegion(IBannerRegion region)
        {
            // While this is true, the SetRegion paths still change BannerArea but skip
            // MoveResizeBanner.
            breakCallbackLoops = true;
            BannerRegion = region;
            breakCallbackLoops = false;
        }

        public void ClearWindowRegion()
        {
            BannerRegion = null;
        }

        /// <summary>
        /// The ranges take the requested, unclamped coordinates before clamping. Example: wall
        /// bounds Left 0 and Right 1920 with a width of 400 and x = 1700 give 1700 + 400 = 2100
        /// &gt; 1920, so adjustedX = 1520. A negative x becomes Left, and that left check wins over
        /// the right check.
        /// </summary>
        public async Task SetRegionPositionAsync(double x, double y)
        {
            UpdateXRange(x);
            UpdateYRange(y);

            var adjustedX = x;
            var adjustedY = y;

            var wallBounds = wall.WallTopology.WallBounds;
            var window = BannerRegion.BannerArea;

            if (adjustedX < wallBounds.Left)
            {
                adjustedX = wallBounds.Left;
            }
            else if (adjustedX + window.Width > wallBounds.Right)
            {
                adjustedX = wallBounds.Right - window.Width;
            }

            if (adjustedY < wallBounds.Top)
            {
                adjustedY = wallBounds.Top;
            }
            else if (adjustedY + window.Height > wallBounds.Bottom)
            {
                adjustedY = wallBounds.Bottom - window.Height;
            }

            // BannerArea is changed in place, so the new position is visible to anyone holding the
            // region before the wall call completes.
            BannerRegion.BannerArea.X = adjustedX;
            BannerRegion.BannerArea.Y = adjustedY;

            if (!breakCallbackLoops)
            {
                await wall.MoveResizeBanner(bannerRegion);
            }
        }

        public async Task SetRegionHeightAsync(double newHeight)
        {
            UpdateHeightRange(newHeight);

            // The range has already been updated, but nothing is applied until a topology is
            // known.
            if (wallTopology == null)
            {
                return;
            }

            // Only the Height of the clipped rectangle is used here, so the same value is passed
            // for both sizes.
            var clippedRect = ClipToScreenBounds(newHeight, newHeight);

            // The minimum height is MinPt converted to pixels. Example: ScalarPtToPx 2.5 gives
            // round(15) = 15 px. With a wall Bottom of 1080 the region must start at or above
            // 1065, so a region at Y = 1070 is first moved up to 1065.
            var minHeight = (int)Math.Round(MinPt * bannerRegion.ScalarPtToPx);
            if (clippedRect.Height < minHeight)
            {
                clippedRect.Height = minHeight;
                var posY = wallTopology.WallBounds.Bottom - minHeight;
                if (posY < BannerRegion.BannerArea.Y)
                {
                    await SetRegionPositionAsync(BannerRegion.BannerArea.X, posY);
                }
            }

            await SetHeightAsync(clippedRect.Height);
        }

        public async Task SetRegionWidthAsync(double newWidth)
        {
            UpdateWidthRange(newWidth);

            if (wallTopology == null)
            {
                return;
            }

            var clippedRect = ClipToScreenBounds(newWidth, newWidth);

            // The width minimum is a fixed 160 px with no point scaling. A region too close to the
            // right edge is moved left so that 160 px fits.
            if (clippedRect.Width < MinWidth)
            {
                clippedRect.Width = MinWidth;
                var posX = wallTopology.WallBounds.Right - MinWidth;
                if (posX < BannerRegion.BannerArea.X)
                {
                    await SetRegionPositionAsync(posX, BannerRegion.BannerArea.Y);
                }
            }

            await SetWidthAsync(clippedRect.Width);
        }

        /// <summary>
        ///     Gets the area as a C# rectangle for the given width and height starting at the location of the banner window.
        /// </summary>
        /// <param name="width">
        ///     The given width.
        /// </param>
        /// <param name="height">
        ///     The given height.
        /// </param>
        /// <returns>
        ///     The <see cref="Rectangle" />.
        /// </returns>
        private Rectangle ClipToScreenBounds(double width, double height)
        {
            // Rectangle uses ints, so the doubles are truncated; for example 10.7 becomes 10.
            var rect = new Rectangle((int)BannerRegion.BannerArea.X, (int)BannerRegion.BannerArea.Y, (int)width, (int)height);
            wallTopology = wall.WallTopology;
            if (wallTopology == null)
            {
                return rect;
            }

            var intersect = Rectangle.Intersect(wallTopology.WallBounds, rect);

            // Rectangle.Intersect returns Empty when there is no overlap, and in that case the
            // request is returned unclipped.
            return intersect == Rectangle.Empty ? rect : intersect;
        }

        private void OnBannersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // if the current banner was removed then cancel the banner adjustment
            if (bannerRegion == null)
            {
                return;
            }

            // The selection is cleared when the collection is empty or no longer contains the
            // selected BannerRegionId. Going through the setter also removes the RegionMoved
            // handler.
            if (!wall.BannerRepository.BannerRegions.Any()
                || wall.BannerRepository.BannerRegions.All(x => x.BannerRegionId != bannerRegion.BannerRegionId))
            {
                BannerRegion = null;
            }
        }

        /// <summary>
        /// Called when the selected region moves by another route; it recomputes the ranges and
        /// tells bindings the region changed.
        /// </summary>
        private void CurrentRegionMoved(object sender, NordeviaRect e)
        {
            UpdateRangeValues();
            OnPropertyChanged(nameof(BannerRegion));
        }

        private void UpdateRangeValues()
        {
            // With no region or no area there is nothing to measure, so the ranges keep their
            // previous values.
            if (bannerRegion?.BannerArea == null)
            {
                return;
            }

            UpdateWidthRange(bannerRegion.BannerArea.Width);
            UpdateHeightRange(bannerRegion.BannerArea.Height);
            UpdateXRange(bannerRegion.BannerArea.X);
            UpdateYRange(bannerRegion.BannerArea.Y);
        }

        private void UpdateWidthRange(double inputWidth)
        {
            WidthRange.Value = inputWidth;
            if (wallTopology == null || bannerRegion == null)
            {
                WidthRange.Maximum = WidthRange.Value;
            }
            else
            {
                // The width may grow only as far as the wall's right edge from the region's
                // current left side.
                WidthRange.Maximum = wallTopology.WallBounds.Right - bannerRegion.BannerArea.Left;
            }
        }

        private void UpdateHeightRange(double inputHeight)
        {
            HeightRange.Value = inputHeight;
            if (wallTopology == null || bannerRegion == null)
            {
                // Without a topology only Maximum is pinned to the value, and the previous Minimum
                // is kept.
                HeightRange.Maximum = HeightRange.Value;
            }
            else
            {
                // Both limits are the point sizes in pixels plus a margin on each side. Example:
                // ScalarPtToPx 2 and Margin 4 give a Minimum of 12 + 8 = 20 and a Maximum of
                // min(Bottom − Top, 900 + 8 = 908).
                HeightRange.Minimum = (int)Math.Round(MinPt * bannerRegion.ScalarPtToPx) + 2 * bannerRegion.Margin;
                HeightRange.Maximum = Math.Min(
                    wallTopology.WallBounds.Bottom - bannerRegion.BannerArea.Top,
                    (int)Math.Round(MaxPt * bannerRegion.ScalarPtToPx) + 2 * bannerRegion.Margin);
            }
        }

        private void UpdateXRange(double inputX)
        {
            XRange.Value = inputX;
            if (wallTopology == null || bannerRegion == null)
            {
                XRange.Minimum = inputX;
                XRange.Maximum = inputX;
            }
            else
            {
                // Keeps the whole region inside the wall horizontally at its current width.
                XRange.Minimum = wallTopology.WallBounds.Left;
                XRange.Maximum = wallTopology.WallBounds.Right - bannerRegion.BannerArea.Width;
            }
        }

        private void UpdateYRange(double inputY)
        {
            YRange.Value = inputY;
            if (wallTopology == null || bannerRegion == null)
            {
                YRange.Minimum = inputY;
                YRange.Maximum = inputY;
            }
            else
            {
                YRange.Minimum = wallTopology.WallBounds.Top;
                // The largest Y leaves room for the region's current height above the wall's
                // bottom.
                YRange.Maximum = wallTopology.WallBounds.Bottom - bannerRegion.BannerArea.Height;
            }
        }

        private async Task SetHeightAsync(double height)
        {
            BannerRegion.BannerArea.Height = height;
            if (!breakCallbackLoops)
            {
                await wall.MoveResizeBanner(bannerRegion);
            }

            // Raised after the wall call completes, or at once when the wall call is skipped.
            OnPropertyChanged(nameof(BannerRegion));
        }

        private async Task SetWidthAsync(double width)
        {
            BannerRegion.BannerArea.Width = width;

            if (!breakCallbackLoops)
            {
                await wall.MoveResizeBanner(bannerRegion);
            }

            OnPropertyChanged(nameof(BannerRegion));
        }
    }
}
