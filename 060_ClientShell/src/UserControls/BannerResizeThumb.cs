/*
 * Acts as one resize handle of a banner, with the edge or corner it drives taken from its own
 * alignment. On drag start it captures the mouse and gives ResizerHelper the starting pointer in
 * wall coordinates. Each drag step asks the helper for a rectangle limited by the wall bounds and
 * a minimum size, caps the height at the largest font size in pixels plus margins, and writes it
 * to BannerArea only if it changed. Changes raise BannerResized, which is throttled to 100 ms,
 * marshalled to the dispatcher, and sent to WallRep.MoveResizeBanner. The thumb's DataContext is a
 * Control whose own DataContext holds the BannerRegionViewModel.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Client.Common.Enums;
using Client.Common.Helper;
using Client.Controls.Canvas;
using Client.Domain.Models;
using Core.Windows.Utility;
using Math = System.Math;

namespace Client.Shell.UserControls
{
    public class BannerResizeThumb : Thumb
    {
        /// <summary>
        /// Font limits in points. They are turned into pixel heights through ScalarPtToPx and the
        /// banner margin to give the banner's minimum and maximum height.
        /// </summary>
        private const int BannerMinFontPt = 6;
        private const int BannerMaxFontPt = 450;
        private const int BannerMinWidth = 160;
        /// <summary>
        /// Maximum difference at which two rectangle coordinates count as equal.
        /// </summary>
        private const double Tolerance = 0.0001;

        private readonly IObservable<object> bannerResizedObservable;

        private readonly ResizerHelper resizerHelper;

        private event EventHandler BannerResized;

        private WallRep rep;

        public BannerResizeThumb()
        {
            this.DragDelta += this.ResizeThumb_DragDelta;
            this.DragStarted += this.OnDragStarted;

            this.bannerResizedObservable = Observable.FromEventPattern<EventHandler, EventArgs>(
                    x => this.BannerResized += x,
                    x => this.BannerResized -= x).Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOnDispatcher();

            this.bannerResizedObservable.Subscribe(x => this.ResizeBanner());

            this.resizerHelper = new ResizerHelper();
            // The minimum height given here is the raw point count; each DragDelta replaces it
            // with the scaled pixel height.
            this.resizerHelper.Init(BannerMinWidth, BannerMinFontPt);
        }

        private void ResizeBanner()
        {
            // This follows the same two-step DataContext chain as ResizeThumb_DragDelta, unlike
            // BannerMoveThumb, which binds the view model directly.
            if (!(this.DataContext is ContentControl contentControl)) { return; }

            if (!(contentControl.DataContext is BannerRegionViewModel bannerViewModel)) { return; }

            this.rep.MoveResizeBanner(bannerViewModel.Region);
        }

        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // The control comes from DataContext, not from sender, and its own DataContext must be
            // the banner view model.
            var senderAsControl = this.DataContext as Control;
            if (!(senderAsControl?.DataContext is BannerRegionViewModel bannerViewModel))
            {
                return;
            }

            if (this.rep == null)
            {
                // The search starts from the DataContext control, so the thumb itself need not sit
                // below the WallRep.
                var parentWallRep = VisualTreeHelper.TryFindParent<WallRep>(senderAsControl) as WallRep;

                if (parentWallRep == null) { return; }

                this.rep = parentWallRep;
            }

            var bannerArea = bannerViewModel.BannerArea;

            // Areas narrower or shorter than one pixel are not resized.
            if (bannerArea.Width < 1 || bannerArea.Height < 1)
            {
                return;
            }

            var wallBounds = this.rep.WallTopology.WallBounds;
            var resizeType = this.ConvertFromAlignment();
            // Minimum height is the smallest font in pixels plus the margin on both sides. For
            // example, with ScalarPtToPx 2 and Margin 5 it is round(12) + 10 = 22.
            this.resizerHelper.UpdateMinSize(BannerMinWidth, (int)Math.Round(BannerMinFontPt * bannerViewModel.ScalarPtToPx) + (2 * bannerViewModel.Margin));

            //Generate the new resize rectangle.
            this.resizerHelper.GenerateResizeRectWithoutAspectRatio(
                e.HorizontalChange,
                e.VerticalChange,
                wallBounds,
                bannerArea,
                resizeType,
                out var left,
                out var top,
                out var right,
                out var bottom);

            var height = bottom - top;

            // Maximum height with ScalarPtToPx 2 and Margin 5 is round(900) + 10 = 910. A
            // generated height of 1000 becomes 910. For top handles, top moves down to bottom −
            // 910 so the bottom edge stays put. For other handles top is kept, so the cut comes
            // off the bottom.
            if (height > (int)Math.Round(BannerMaxFontPt * bannerViewModel.ScalarPtToPx) + (2 * bannerViewModel.Margin))
            {
                height = (int)Math.Round(BannerMaxFontPt * bannerViewModel.ScalarPtToPx) + (2 * bannerViewModel.Margin);

                if (resizeType == ResizeHandleType.TopLeft || resizeType == ResizeHandleType.TopRight || resizeType == ResizeHandleType.Top)
                {
                    top = Math.Max(bottom - height, top);
                }
            }

            var newRect = new NordeviaRect(left, top, right - left, height);

            // When all four values match within Tolerance, nothing is written and no wall update
            // is queued.
            if (Math.Abs(bannerArea.Height - newRect.Height) < Tolerance &&
                Math.Abs(bannerArea.Width - newRect.Width) < Tolerance &&
                Math.Abs(bannerArea.X - newRect.X) < Tolerance &&
                Math.Abs(bannerArea.Y - newRect.Y) < Tolerance)
            {
                return; // skip setting properties unless we actually have to.
            }

            bannerArea.Height = newRect.Height;
            bannerArea.Width = newRect.Width;
            bannerArea.X = newRect.X;
            bannerArea.Y = newRect.Y;
            this.BannerResized?.Invoke(this, EventArgs.Empty);
            // Marks the delta consumed only when the area actually changed.
            e.Handled = true;
        }

        private void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            e.Handled = true;
            // Capturing the mouse keeps move events coming while the pointer leaves the thumb
            // during a fast drag.
            this.CaptureMouse();

            // When we start dragging we want to set the mouse value
            var screenPos = this.GetScaledMousePoint();
            // Gives the helper its reference point in the same scaled coordinates as
            // GetScaledMousePoint.
            this.resizerHelper.SetMousePosition(screenPos.X, screenPos.Y);
        }

        /// <summary>
        /// Turns the pointer into screen coordinates and scales them by the canvas-to-viewbox size
        /// ratio. For example, a 3840-wide canvas shown in a 1920-wide Viewbox gives a factor of 2,
        /// so screen X 100 becomes 200. Without a Viewbox with a Canvas child, both factors stay 1.
        /// </summary>
        private Point GetScaledMousePoint()
        {
            //Get the position of the mouse in wall rep coordinates rather than screen coordinates.
            var relativePosition = Mouse.GetPosition(this);
            var screenPosition = this.PointToScreen(relativePosition);

            //First we have to work out if the wall rep is scaled
            var repScaleWidth = 1.0;
            var repScaleHeight = 1.0;
            if (VisualTreeHelper.TryFindParent<Viewbox>(this) is Viewbox parentViewbox && parentViewbox.Child is System.Windows.Controls.Canvas canvas)
            {
                try
                {
                    repScaleWidth = canvas.ActualWidth / parentViewbox.ActualWidth;
                    repScaleHeight = canvas.ActualHeight / parentViewbox.ActualHeight;
                }
                catch (System.DivideByZeroException)
                {
                }
            }

            return new Point((screenPosition.X * repScaleWidth), screenPosition.Y * repScaleHeight);
        }

        /// <summary>
        /// Reads the handle type from where the thumb is aligned in its template. Any combination
        /// not listed, such as Center or Stretch/Stretch, falls back to Left.
        /// </summary>
        private ResizeHandleType ConvertFromAlignment()
        {
            if (this.HorizontalAlignment == HorizontalAlignment.Left && this.VerticalAlignment == VerticalAlignment.Stretch) { return ResizeHandleType.Left; }
            if (this.HorizontalAlignment == HorizontalAlignment.Left && this.VerticalAlignment == VerticalAlignment.Top) { return ResizeHandleType.TopLeft; }
            if (this.HorizontalAlignment == HorizontalAlignment.Stretch && this.VerticalAlignment == VerticalAlignment.Top) { return ResizeHandleType.Top; }
            if (this.HorizontalAlignment == HorizontalAlignment.Right && this.VerticalAlignment == VerticalAlignment.Top) { return ResizeHandleType.TopRight; }
            if (this.HorizontalAlignment == HorizontalAlignment.Right && this.VerticalAlignment == VerticalAlignment.Stretch) { return ResizeHandleType.Right; }
            if (this.HorizontalAlignment == HorizontalAlignment.Right && this.VerticalAlignment == VerticalAlignment.Bottom) { return ResizeHandleType.BottomRight; }
            if (this.HorizontalAlignment == HorizontalAlignment.Stretch && this.VerticalAlignment == VerticalAlignment.Bottom) { return ResizeHandleType.Bottom; }
            if (this.HorizontalAlignment == HorizontalAlignment.Left && this.VerticalAlignment == VerticalAlignment.Bottom) { return ResizeHandleType.BottomLeft; }

            return ResizeHandleType.Left;
        }
    }
}
