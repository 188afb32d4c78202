/*
 * Tracks the window selected on a video wall and exposes width, height, X and Y as
 * value/minimum/maximum ranges for a properties view. Edits are clamped to the wall bounds and
 * frame-adjusted minimum sizes, written into the region's WindowRect, and then sent through the
 * window operations service. Initialise must run before a region is selected or edited, because
 * the setters read the wall, the service, the frame settings and the save-asset view model it
 * supplies. It also subscribes to every window on the wall, so property changes trigger template,
 * audio and style updates, and moves of unanchored windows are forwarded. When dimensions are
 * linked, the stored height/width ratio keeps both sizes in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Client.Domain.Asset;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Messages;
using Client.WallController.ViewModels.Frames;
using Core.Utility;
using GalaSoft.MvvmLight.Messaging;
using CoreColor = System.Drawing.Color;
using MediaColour = System.Windows.Media.Color;

namespace Client.WallController.Windows
{
    /// <summary>
    /// The model used by the window properties view
    /// </summary>
    public class WindowPropertiesModel : IWindowPropertiesModel
    {
        /// <summary>
        /// Base minimum window size in wall units; GetMinWidth and GetMinHeight add the frame
        /// thickness to it.
        /// </summary>
        private const int MinWidth = 160;
        private const int MinHeight = 120;
        /// <summary>
        /// Margin used when comparing a long against a double, or a clipped size against a
        /// requested one.
        /// </summary>
        private const double Tolerance = 0.0001;
        /// <summary>
        /// Sentinel passed to LinkedDimensionChangeAsync for the dimension the caller did not set,
        /// which is then derived from the ratio.
        /// </summary>
        private const int NotSet = -1;

        private readonly IWindowOperations windowOperations;

        private IDisplayRegion windowRegion;
        private IWall wall;
        private IServiceProxy service;
        private WallTopology wallTopology;
        /// <summary>
        /// While true, SetRegionPositionAsync, SetHeightAsync, SetWidthAsync and the favourite
        /// methods skip their service calls. SetWindowRegion raises it only for the duration of a
        /// template-triggered WindowRegion assignment.
        /// </summary>
        private bool breakCallbackLoops;

        public WindowPropertiesModel(IWindowOperations windowOperations)
        {
            this.windowOperations = windowOperations;

            // Until a region is selected, each range is collapsed to a single point.
            WidthRange = new DoubleRangeProperty(MinWidth, MinWidth, MinWidth);
            HeightRange = new DoubleRangeProperty(MinHeight, MinHeight, MinHeight);
            XRange = new DoubleRangeProperty(0, 0, 0);
            YRange = new DoubleRangeProperty(0, 0, 0);

            wallTopology = null;
            breakCallbackLoops = false;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public DoubleRangeProperty WidthRange { get; private set; }

        /// <inheritdoc />
        public DoubleRangeProperty HeightRange { get; private set; }

        /// <inheritdoc />
        public DoubleRangeProperty XRange { get; }

        /// <inheritdoc />
        public DoubleRangeProperty YRange { get; }

        /// <inheritdoc />
        public IDisplayRegion WindowRegion
        {
            get => windowRegion;
            private set
            {
                // The move handler is detached from the old region before the new one gets it, so
                // only moves of the selected window refresh the ranges.
                if (windowRegion != null)
                {
                    windowRegion.RegionMoved -= CurrentRegionMoved;
                }

                windowRegion = value;

                if (windowRegion != null)
                {
                    windowRegion.RegionMoved += CurrentRegionMoved;
                }

                // Reads the wall set by Initialise, so this setter throws if Initialise has not
                // run.
                wallTopology = wall.WallTopology;

                SaveAssetViewModel.ResetPopup();

                UpdateRangeValues();
                OnPropertyChanged(nameof(WindowRegion));
            }
        }

        /// <inheritdoc />
        public bool IsWindowTemplate => windowRegion?.Regions.Any() == true;

        /// <inheritdoc />
        public bool AreDimensionsLinked
        {
            get => windowRegion?.WindowProperties.IsDimensionsLinked == true;
            set
            {
                windowRegion.WindowProperties.IsDimensionsLinked = value;
                double linkedDimensionRatio = 1;

                if (value)
                {
                    // The ratio is height over width, so a 1920 x 1080 window stores 0.5625;
                    // unlinking resets it to 1.
                    linkedDimensionRatio = windowRegion.WindowRect.Height / windowRegion.WindowRect.Width;
                }
                else
                {
                    // On unlinking, the ratio-based minima that UpdateLinkedDimension set are
                    // dropped. The ranges are replaced with new ones collapsed to the
                    // frame-adjusted minimum sizes.
                    int newWidthMin = GetMinWidth();
                    WidthRange = new DoubleRangeProperty(newWidthMin, newWidthMin, newWidthMin);

                    int newHeightMin = GetMinHeight();
                    HeightRange = new DoubleRangeProperty(newHeightMin, newHeightMin, newHeightMin);
                }

                windowRegion.WindowProperties.DimensionsLinkedToAspectRatio = linkedDimensionRatio;
            }
        }

        /// <inheritdoc />
        public ColourFrameStyle FrameStyle
        {
            // With no selection, the enum's default value is reported.
            get => windowRegion?.WindowFrame.ColourFrameStyle ?? default(ColourFrameStyle);
            set
            {
                if (windowRegion == null)
                {
                    return;
                }

                if (windowRegion.WindowFrame.ColourFrameStyle == value)
                {
                    return;
                }

                windowRegion.WindowFrame.ColourFrameStyle = value;
                windowRegion.TriggerWindowFrameUpdate();
            }
        }

        /// <inheritdoc />
        public MediaColour UserDefinedColour
        {
            get
            {
                // Red is shown when nothing is selected; only RGB is carried, so alpha is not
                // kept.
                if (windowRegion == null)
                {
                    return MediaColour.FromRgb(CoreColor.Red.R, CoreColor.Red.G, CoreColor.Red.B);
                }

                return MediaColour.FromRgb(
                    windowRegion.WindowFrame.UserDefinedColour.R,
                    windowRegion.WindowFrame.UserDefinedColour.G,
                    windowRegion.WindowFrame.UserDefinedColour.B);
            }
            set
            {
                // The setter requires a selected region; the FromArgb overload with three
                // components produces an opaque colour.
                CoreColor colour = CoreColor.FromArgb(value.R, value.G, value.B);

                if (windowRegion.WindowFrame.UserDefinedColour == colour)
                {
                    return;
                }

                windowRegion.WindowFrame.UserDefinedColour = colour;
                windowRegion.TriggerWindowFrameUpdate();
            }
        }

        /// <inheritdoc />
        public bool MaintainAspectRatio { get; set; }

        /// <inheritdoc />
        public IWallFrameSettingsViewModel WallFrameSettingsViewModel { get; set; }

        /// <inheritdoc />
        public ISaveAssetViewModel SaveAssetViewModel { get; set; }

        /// <inheritdoc />
        public bool DisplaySaveAssetButton => windowRegion != null && wall?.AssetsSupported == true;

        /// <inheritdoc />
        public void Initialise(IWall wall, IWallFrameSettingsViewModel wallFrameSettingsViewModel, ISaveAssetViewModel saveAssetViewModel)
        {
            this.wall = wall;
            service = wall.Connection.ServiceInstance;

            WallFrameSettingsViewModel = wallFrameSettingsViewModel;
            SaveAssetViewModel = saveAssetViewModel;

            AddHandlers(wall);
            ((System.Collections.Specialized.INotifyCollectionChanged)wall.Windows).CollectionChanged += OnWallWindowsCollectionChanged;
        }

        /// <inheritdoc />
        public void SetWindowRegion(IDisplayRegion region, bool isTriggeredByTemplate)
        {
            // Selecting a cell inside a template selects its top-level window, so the properties
            // always describe the whole window.
            IDisplayRegion newRegion = region?.GetTopLevelParentRegion();

            if (isTriggeredByTemplate && newRegion != null)
            {
                breakCallbackLoops = true;
            }

            WindowRegion = newRegion;
            breakCallbackLoops = false;
        }

        /// <inheritdoc />
        public void ClearWindowRegion()
        {
            WindowRegion = null;
        }

        /// <inheritdoc />
        public async Task SetRegionHeightAsync(double newHeight)
        {
            // In linked mode width is passed as NotSet, so it is derived from the new height and
            // the ratio.
            if (AreDimensionsLinked)
            {
                await LinkedDimensionChangeAsync(NotSet, newHeight);
                return;
            }

            // The range shows the requested height even when no topology is known, in which case
            // the window itself is left unchanged.
            UpdateHeightRange(newHeight);

            if (wallTopology == null)
            {
                return;
            }

            Rectangle clippedRect = ClipToScreenBounds(newHeight, newHeight);

            int minimumHeightToUse = AreDimensionsLinked ? GetMinWidth() : GetMinHeight();

            // If clipping leaves less than the minimum, the window is moved up so the minimum
            // fits. For example, with a wall bottom of 1080 and a minimum of 120 it must start at
            // or above 960.
            if (clippedRect.Height < minimumHeightToUse)
            {
                clippedRect.Height = minimumHeightToUse;

                double yCoord = wallTopology.WallBounds.Bottom - minimumHeightToUse;
                if (yCoord < WindowRegion.WindowRect.Y)
                {
                    await SetRegionPositionAsync(WindowRegion.WindowRect.X, yCoord);
                }
            }

            await SetHeightAsync(clippedRect.Height);
        }

        /// <inheritdoc />
        public async Task SetRegionWidthAsync(double newWidth)
        {
            // In linked mode height is passed as NotSet, so it is derived from the new width and
            // the ratio.
            if (AreDimensionsLinked)
            {
                await LinkedDimensionChangeAsync(newWidth, NotSet);
                return;
            }

            UpdateWidthRange(newWidth);

            if (wallTopology == null)
            {
                return;
            }

            Rectangle clippedRect = ClipToScreenBounds(newWidth, newWidth);
            // If clipping leaves less than the minimum width, the window is moved left so that
            // width still fits against the wall's right edge.
            if (clippedRect.Width < GetMinWidth())
            {
                clippedRect.Width = GetMinWidth();

                double xCoord = wallTopology.WallBounds.Right - GetMinWidth();
                if (xCoord < WindowRegion.WindowRect.X)
                {
                    await SetRegionPositionAsync(xCoord, WindowRegion.WindowRect.Y);
                }
            }

            await SetWidthAsync(clippedRect.Width);
        }

        /// <inheritdoc />
        public async Task SetRegionPositionAsync(double x, double y)
        {
            // The ranges show the requested position, while the window gets the clamped one.
            UpdateXRange(x);
            UpdateYRange(y);

            // need to clip 
            double newX = x;
            double newY = y;

            Rectangle wallRect = wall.WallTopology.WallBounds;
            NordeviaRect windowRect = WindowRegion.WindowRect;

            // The left edge wins: a window wider than the wall is pinned to the left rather than
            // the right. For example, with a 3840-wide wall and an 800-wide window, x = 3500
            // becomes 3040.
            if (newX < wallRect.Left)
            {
                newX = wallRect.Left;
            }
            else if (newX + windowRect.Width > wallRect.Right)
            {
                newX = wallRect.Right - windowRect.Width;
            }

            // Same rule vertically, with the top edge taking priority over the bottom.
            if (newY < wallRect.Top)
            {
                newY = wallRect.Top;
            }
            else if (newY + windowRect.Height > wallRect.Bottom)
            {
                newY = wallRect.Bottom - windowRect.Height;
            }

            WindowRegion.WindowRect.X = newX;
            WindowRegion.WindowRect.Y = newY;

            if (!breakCallbackLoops)
            {
                await windowOperations.ChangeWindowPositionAsync(service, windowRegion);
            }
        }

        /// <inheritdoc />
        public async Task SetWindowId(int windowId)
        {
            // No-op when nothing is selected or the selection has no window properties.
            if (WindowRegion?.WindowProperties == null)
            {
                return;
            }

            await windowOperations.ChangeWindowIdAsync(service, WindowRegion, windowId);
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private Rectangle ClipToScreenBounds(double width, double height)
        {
            // The requested size is placed at the window's current position, with coordinates and
            // sizes truncated to whole numbers. The topology field is refreshed on every clip.
            Rectangle clippedRect = new Rectangle((int)WindowRegion.WindowRect.X, (int)WindowRegion.WindowRect.Y, (int)width, (int)height);

            wallTopology = wall.WallTopology;
            if (wallTopology == null)
            {
                return clippedRect;
            }

            Rectangle newRect = Rectangle.Intersect(wallTopology.WallBounds, clippedRect);
            // When the rectangle lies wholly off the wall, the intersection is empty and the
            // unclipped rectangle is returned.
            return newRect == Rectangle.Empty ? clippedRect : newRect;
        }

        private void OnWallWindowsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A Reset clears everything; any other change matters only when its removed items
            // include the selected window, matched by DisplayRegionId.
            if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Reset &&
                e.OldItems?.Cast<ClientDisplayRegion>().Any(c => c.DisplayRegionId == WindowRegion?.DisplayRegionId) != true)
            {
                return;
            }

            //clears the sources without closing the window
            Messenger.Default.Send(new ClearSourcePropertiesMessage(), wall);
            // Clearing the selection also detaches the move handler and collapses the ranges.
            WindowRegion = null;
        }

        private void AddHandlers(IWall wall)
        {
            // A snapshot of the windows is iterated, so the collection can change during
            // subscription.
            foreach (var region in wall.Windows.ToList())
            {
                AddRegionHandlers(region);
            }

            wall.DisplayRegionAdded += Wall_DisplayRegionAdded;
            wall.DisplayRegionRemoved += Wall_DisplayRegionRemoved;
        }

        public List<IFavouriteDefinition> GetFavouritesAsync()
        {
            // Returns a copied list synchronously; later repository changes do not alter it.
            return wall.FavouriteDefinitionRepository.FavouriteDefinitions.ToList();
        }

        public async Task DeleteFavouriteAsync(Guid id)
        {
            if (!breakCallbackLoops)
            {
                 await windowOperations.DeleteFavouriteAsync(service, windowRegion, id);
            }
            // Raised even when the service call was skipped, so the view re-reads the selected
            // window.
            OnPropertyChanged(nameof(WindowRegion));
        }

        public async Task AddFavouriteAsync(NewFavouriteDefinitionRequest request)
        {
            if (!breakCallbackLoops)
            {
                await windowOperations.AddFavouriteAsync(service, windowRegion, request);
            }
            OnPropertyChanged(nameof(WindowRegion));
        }

        private void Wall_DisplayRegionAdded(object sender, ClientDisplayRegion clientRegion)
        {
            AddRegionHandlers(clientRegion);
        }

        private void Wall_DisplayRegionRemoved(object sender, IClientDisplayRegion clientRegion)
        {
            RemoveRegionHandlers(clientRegion);
        }

        private void AddRegionHandlers(IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            region.RegionMoved += RegionMoved;
            region.PropertyChanged += RegionChanged;
        }

        private void RemoveRegionHandlers(IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            region.RegionMoved -= RegionMoved;
            region.PropertyChanged -= RegionChanged;

            // Removal of the selected window also clears the selection.
            if (region.Equals(WindowRegion))
            {
                SetWindowRegion(null, false);
            }
        }

        private async void RegionChanged(object sender, PropertyChangedEventArgs e)
        {
            // Geometry and anchoring changes are not acted on here; non-client regions are ignored
            // entirely.
            if (!(sender is ClientDisplayRegion clientRegion) || e.PropertyName.Equals(nameof(clientRegion.WindowRect)) ||
                e.PropertyName.Equals(nameof(clientRegion.IsAnchored)))
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(IDisplayRegion.Template):
                    await clientRegion.ApplyTemplateAsync();
                    break;
                // The guarded case must come before the plain IsAudioEnabled case: enabling plays
                // audio, and any other change to it stops audio.
                case nameof(IDisplayRegion.IsAudioEnabled) when clientRegion.IsAudioEnabled:
                    await clientRegion.PlayAudioAsync();
                    break;
                case nameof(IDisplayRegion.IsAudioEnabled):
                    await clientRegion.StopAudioAsync();
                    break;
                case nameof(IDisplayRegion.WindowStyle):
                    await clientRegion.UpdateWindowPropertiesAsync();
                    break;
                case nameof(IDisplayRegion.WindowFrame):
                    await clientRegion.UpdateWindowPropertiesAsync();
                    break;
            }
        }

        private async Task SetHeightAsync(double height)
        {
            // The local rectangle is updated before the service call, so the request carries the
            // new size.
            WindowRegion.WindowRect.Height = height;

            if (!breakCallbackLoops)
            {
                await windowOperations.ChangeWindowPositionAsync(service, windowRegion);
            }
            OnPropertyChanged(nameof(WindowRegion));
        }

        private async Task SetWidthAsync(double width)
        {
            WindowRegion.WindowRect.Width = width;

            if (!breakCallbackLoops)
            {
                await windowOperations.ChangeWindowPositionAsync(service, windowRegion);
            }
            OnPropertyChanged(nameof(WindowRegion));
        }

        private void CurrentRegionMoved(object sender, RegionMovedEventArgs e)
        {
            // Keeps the ranges in step when the selected window is dragged on the wall.
            UpdateRangeValues();
            OnPropertyChanged(nameof(WindowRegion));
        }

        private async void RegionMoved(object sender, RegionMovedEventArgs e)
        {
            ClientDisplayRegion clientRegion = sender as ClientDisplayRegion;

            // Anchored windows are not moved here; every other client window on the wall is
            // handled, not only the selected one.
            if (clientRegion == null || clientRegion.IsAnchored)
            {
                return;
            }

            await clientRegion.MoveFloatingWindowAsync();

            // Ranges always describe the selected window, whichever window moved.
            UpdateRangeValues();
        }

        private void UpdateRangeValues()
        {
            if (windowRegion?.WindowRect == null)
            {
                return;
            }

            UpdateWidthRange(windowRegion.WindowRect.Width);
            UpdateHeightRange(windowRegion.WindowRect.Height);
            UpdateXRange(windowRegion.WindowRect.X);
            UpdateYRange(windowRegion.WindowRect.Y);

            // Linked mode narrows the plain ranges so that both sizes stay on the ratio.
            if (AreDimensionsLinked)
            {
                UpdateLinkedDimension();
            }
        }

        private void UpdateWidthRange(double inputWidth)
        {
            WidthRange.Value = inputWidth;

            if (wallTopology == null || windowRegion == null)
            {
                WidthRange.Maximum = WidthRange.Value;
                return;
            }

            // The maximum is the width that reaches the wall's right edge; for example, a right
            // edge of 3840 and a left of 1000 gives 2840.
            WidthRange.Maximum = wallTopology.WallBounds.Right - windowRegion.WindowRect.Left;
        }

        private void UpdateHeightRange(double inputHeight)
        {
            HeightRange.Value = inputHeight;

            if (wallTopology == null || windowRegion == null)
            {
                // Without a wall topology or selection the range is locked to the given value.
                HeightRange.Maximum = HeightRange.Value;
                return;
            }

            // The maximum is the height that reaches the wall's bottom edge from the window's top.
            HeightRange.Maximum = wallTopology.WallBounds.Bottom - windowRegion.WindowRect.Top;
        }

        private void UpdateXRange(double inputX)
        {
            XRange.Value = inputX;

            if (wallTopology == null || windowRegion == null)
            {
                XRange.Minimum = inputX;
                XRange.Maximum = inputX;
                return;
            }

            XRange.Minimum = wallTopology.WallBounds.Left;
            // X may go from the wall's left edge to the point where the window's right side meets
            // the wall's right edge.
            XRange.Maximum = wallTopology.WallBounds.Right - windowRegion.WindowRect.Width;
        }

        private void UpdateYRange(double inputY)
        {
            YRange.Value = inputY;

            if (wallTopology == null || windowRegion == null)
            {
                YRange.Minimum = inputY;
                YRange.Maximum = inputY;
                return;
            }

            YRange.Minimum = wallTopology.WallBounds.Top;
            // Y may go from the wall's top to the point where the window's bottom meets the wall's
            // bottom.
            YRange.Maximum = wallTopology.WallBounds.Bottom - windowRegion.WindowRect.Height;
        }

        private void UpdateLinkedDimension()
        {
            if (windowRegion?.WindowProperties == null)
            {
                return;
            }

            double newMinHeight = GetMinHeight();
            // Width is derived from the minimum height. At ratio 0.5625 with a minimum height of
            // 120 this gives 213.3, which already exceeds 160.
            double newMinWidth = newMinHeight / windowRegion.WindowProperties.DimensionsLinkedToAspectRatio;

            // If the derived width is too small, width becomes the limiting side. At ratio 1, both
            // minima become 160.
            if (newMinWidth < GetMinWidth())
            {
                newMinWidth = GetMinWidth();
                newMinHeight = newMinWidth * windowRegion.WindowProperties.DimensionsLinkedToAspectRatio;
            }

            HeightRange.Minimum = newMinHeight;
            WidthRange.Minimum = newMinWidth;

            double newMaxHeight = HeightRange.Maximum;
            double newMaxWidth = WidthRange.Maximum;

            // This is the width that the maximum height would require. For example, a maximum
            // height of 1000 at ratio 0.5625 needs 1777.8; if that exceeds the width maximum,
            // height is capped instead.
            double newMaxHeightAsPerWidth = newMaxHeight / windowRegion.WindowProperties.DimensionsLinkedToAspectRatio;

            if (newMaxHeightAsPerWidth > newMaxWidth)
            {
                HeightRange.Maximum = newMaxWidth * windowRegion.WindowProperties.DimensionsLinkedToAspectRatio;
            }
            else
            {
                WidthRange.Maximum = newMaxHeightAsPerWidth;
            }
        }

        private async Task LinkedDimensionChangeAsync(double widthInput, double heightInput)
        {
            // Inputs are rounded to whole numbers, so NotSet stays -1 and can be detected below.
            long width = Convert.ToInt64(widthInput);
            long height = Convert.ToInt64(heightInput);

            bool ignoreWidth = Math.Abs(width - NotSet) < Tolerance;
            bool ignoreHeight = Math.Abs(height - NotSet) < Tolerance;

            if (windowRegion?.WindowProperties == null)
            {
                return;
            }

            //don't update the size if both are not set
            if (ignoreWidth && ignoreHeight)
            {
                return;
            }

            if (ignoreWidth)
            {
                // Missing width is height / ratio: height 540 at ratio 0.5625 gives 960.
                width = Convert.ToInt64(height / windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
            }
            else if (ignoreHeight)
            {
                // Missing height is width × ratio: width 960 at ratio 0.5625 gives 540.
                height = Convert.ToInt64(width * windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
            }

            UpdateWidthRange(width);
            UpdateHeightRange(height);

            // set the minimum value for bounds
            UpdateLinkedDimension();

            // Clip the width/height too
            Rectangle clippedRect = ClipToScreenBounds(width, height);

            //Have to change the dimension and re clip by using the ratio which will be effected by ratio
            if (Math.Abs(clippedRect.Width - width) > Tolerance || Math.Abs(clippedRect.Height - height) > Tolerance)
            {
                // These are the amounts clipped off each side. The side that lost more is taken as
                // the limit, and the other side is recomputed from the ratio.
                double availableWidth = width - clippedRect.Width;
                double availableHeight = height - clippedRect.Height;

                if (availableWidth > availableHeight)
                {
                    if (clippedRect.Width < GetMinWidth())
                    {
                        clippedRect.Width = GetMinWidth();
                    }

                    height = Convert.ToInt64(clippedRect.Width * windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    width = clippedRect.Width;

                    // Recomputing from the ratio can drop the other side below its minimum. If so,
                    // that side is raised and this one recomputed, with the minimum taking
                    // precedence over the clip.
                    if (height < GetMinHeight())
                    {
                        height = GetMinHeight();
                        width = Convert.ToInt64(height / windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    }
                }
                else
                {
                    // Height is the limiting side here, mirrored from the branch above.
                    if (clippedRect.Height < GetMinHeight())
                    {
                        clippedRect.Height = GetMinHeight();
                    }

                    width = Convert.ToInt64(clippedRect.Height / windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    height = clippedRect.Height;

                    if (width < GetMinWidth())
                    {
                        width = GetMinWidth();
                        height = Convert.ToInt64(width * windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    }
                }
            }
            else
            {
                //width, height might exceed the min bounds

                if (height < GetMinHeight())
                {
                    height = GetMinHeight();
                    width = Convert.ToInt64(height / windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    if (width < GetMinWidth())
                    {
                        width = GetMinWidth();
                        height = Convert.ToInt64(width * windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    }
                }

                if (width < GetMinWidth())
                {
                    width = GetMinWidth();
                    height = Convert.ToInt64(width * windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    if (height < GetMinHeight())
                    {
                        height = GetMinHeight();
                        width = Convert.ToInt64(height / windowRegion.WindowProperties.DimensionsLinkedToAspectRatio);
                    }
                }
            }

            // The size may now exceed the wall again because the minima took precedence, so it is
            // clipped once more to measure the overflow.
            clippedRect = ClipToScreenBounds(width, height);

            //need to clip the position coordinates as well if the width , height required to go beyond 
            if (Math.Abs(clippedRect.Width - width) > Tolerance || Math.Abs(clippedRect.Height - height) > Tolerance)
            {
                // The differences are negative overflows, so the window shifts left and up by
                // them. For example, a requested width of 1000 clipped to 900 moves the window 100
                // to the left.
                double xCoord = clippedRect.Width - width;
                double yCoord = clippedRect.Height - height;

                await SetRegionPositionAsync(windowRegion.WindowRect.X + xCoord, windowRegion.WindowRect.Y + yCoord);
            }

            // Height and width are sent as two separate service calls, height first.
            await SetHeightAsync(height);
            await SetWidthAsync(width);
        }

        private int GetMinWidth()
        {
            // A frame is drawn on both sides, so twice its thickness is added; a thickness of 10
            // gives a minimum width of 180.
            if (!WallFrameSettingsViewModel.IsFramesEnabled)
            {
                return MinWidth;
            }

            return MinWidth + (2 * WallFrameSettingsViewModel.Thickness);
        }

        private int GetMinHeight()
        {
            if (!WallFrameSettingsViewModel.IsFramesEnabled)
            {
                return MinHeight;
            }

            // Same rule for height: a thickness of 10 gives 140.
            return MinHeight + (2 * WallFrameSettingsViewModel.Thickness);
        }
    }
}
