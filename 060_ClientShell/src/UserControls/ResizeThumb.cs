/*
 * Acts as one resize handle of a display window, with the edge or corner taken from its alignment.
 * Anchored or maximised windows are left alone. The minimum size grows by twice the frame
 * thickness when wall frames are enabled. Windows with linked dimensions use ResizerHelper's
 * aspect-ratio path, which also takes the current scaled pointer and may reject a step. A changed
 * rectangle is written to WindowRect, and a throttled, dispatcher-observed event then calls
 * WallRep.MoveResizeWindow. Left-button press and release lock and unlock the window's
 * client-region callbacks.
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
    public class ResizeThumb : Thumb
    {
        /// <summary>
        /// Base minimum size in pixels, before any frame width is added.
        /// </summary>
        private const int WindowMinHeight = 120;
        private const int WindowMinWidth = 160;
        private const double Tolerance = 0.0001;

        private readonly IObservable<object> windowResizedObservable;

        private readonly ResizerHelper resizerHelper;

        private event EventHandler WindowResized;

        private WallRep rep;

        public ResizeThumb()
        {
            this.DragDelta += this.ResizeThumb_DragDelta;
            this.DragStarted += this.OnDragStarted;

            this.windowResizedObservable = Observable.FromEventPattern<EventHandler, EventArgs>(
                    x => this.WindowResized += x,
                    x => this.WindowResized -= x).Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOnDispatcher();

            this.windowResizedObservable.Subscribe(x => this.MoveResizeWindow());

            this.resizerHelper = new ResizerHelper();
            // Starting minimum; each drag step overrides it with UpdateMinSize.
            this.resizerHelper.Init(WindowMinWidth, WindowMinHeight);
        }

        private void MoveResizeWindow()
        {
            // DataContext is a ContentControl wrapping the window; the view model is its
            // DataContext.
            if (!(this.DataContext is ContentControl contentControl)) { return; }

            if (!(contentControl.DataContext is DisplayRegionViewModel window)) { return; }

            this.rep.MoveResizeWindow(window.Region);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Keeps the press routing to ancestors despite Thumb's handling.
            e.Handled = false;

            if (!(this.DataContext is ContentControl contentControl)) { return; }

            if (!(contentControl.DataContext is DisplayRegionViewModel window)) { return; }

            // Locked for the whole press; OnMouseLeftButtonUp unlocks it through the same
            // DataContext chain.
            window.LockClientRegionCallbacks();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (!(this.DataContext is ContentControl contentControl)) { return; }

            if (!(contentControl.DataContext is DisplayRegionViewModel window)) { return; }

            window.UnlockClientRegionCallback();
        }

        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // The control comes from this thumb's DataContext, not the sender.
            var senderAsControl = this.DataContext as Control;
            if (!(senderAsControl?.DataContext is DisplayRegionViewModel window))
            {
                return;
            }

            // Cannot resize if the window is anchored / maximised
            if (window.IsAnchored || window.IsMaximised)
            {
                return;
            }

            if (this.rep == null)
            {
                // Searches from the wrapping control; the result is cached for later steps and for
                // MoveResizeWindow.
                var parentWallRep = VisualTreeHelper.TryFindParent<WallRep>(senderAsControl) as WallRep;

                if (parentWallRep == null) { return; }

                this.rep = parentWallRep;
            }

            var windowRect = window.WindowRect;

            // Rectangles under one pixel in either dimension are not resized.
            if (windowRect.Width < 1 || windowRect.Height < 1)
            {
                return;
            }

            var wallBounds = this.rep.WallTopology.WallBounds;

            var left = 0.0;
            var top = 0.0;
            var right = 0.0;
            var bottom = 0.0;
            var resizeType = this.ConvertFromAlignment();
            // Frames take thickness on both sides. For example, with frames on and thickness 4 the
            // minimum becomes 168 × 128; with frames off it stays 160 × 120.
            var clampingFrameWidth = this.rep.WallFrameSettingsViewModel.IsFramesEnabled ? 2 * this.rep.WallFrameSettingsViewModel.Thickness : 0;
            this.resizerHelper.UpdateMinSize(WindowMinWidth + clampingFrameWidth, WindowMinHeight + clampingFrameWidth);
            if (window.AreDimensionsLinked)
            {
                // Sampled on every step in the same scaled space used for SetMousePosition at drag
                // start.
                var screenPos = this.GetScaledMousePoint();
                // For linked dimensions the resize keeps the linked aspect ratio...
                if (!this.resizerHelper.GenerateResizeRectWithAspectRatio(
                    e.HorizontalChange,
                    e.VerticalChange,
                    wallBounds,
                    windowRect,
                    resizeType,
                    1.0 / window.DimensionsLinkedToAspectRatio,
                    screenPos,
                    out left,
                    out top,
                    out right,
                    out bottom))
                {
                    // When the helper returns false, the window is left unchanged and no update is
                    // queued.
                    return;
                }
            }
            else
            {
                this.resizerHelper.GenerateResizeRectWithoutAspectRatio(
                   e.HorizontalChange,
                   e.VerticalChange,
                   wallBounds,
                   windowRect,
                   resizeType,
                   out left,
                   out top,
                   out right,
                   out bottom);
            }

            // Width and height come from the generated edges; unlike the banner, no maximum is
            // applied.
            var newRect = new NordeviaRect(left, top, right - left, bottom - top);

            // An unchanged rectangle within Tolerance causes no writes and no wall update.
            if (Math.Abs(windowRect.Height - newRect.Height) < Tolerance &&
                Math.Abs(windowRect.Width - newRect.Width) < Tolerance &&
                Math.Abs(windowRect.X - newRect.X) < Tolerance &&
                Math.Abs(windowRect.Y - newRect.Y) < Tolerance)
            {
                return; // skip setting properties unless we actually have to.
            }

            windowRect.Height = newRect.Height;
            windowRect.Width = newRect.Width;
            windowRect.X = newRect.X;
            windowRect.Y = newRect.Y;
            // Feeds the throttle, so the wall sees the final size once resizing pauses.
            this.WindowResized?.Invoke(this, EventArgs.Empty);
            e.Handled = true;
        }

        private void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            e.Handled = true;
            // Captures the mouse so DragDelta keeps arriving when the pointer runs past the thumb.
            this.CaptureMouse();

            // When we start dragging we want to set the mouse value
            var screenPos = this.GetScaledMousePoint();
            this.resizerHelper.SetMousePosition(screenPos.X, screenPos.Y);
        }

        /// <summary>
        /// Scales the screen position by the canvas-to-viewbox size ratio. For example, an
        /// 1800-high canvas in a 900-high Viewbox doubles Y. With no Viewbox whose child is a
        /// Canvas, the point stays in screen coordinates.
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
                catch (DivideByZeroException)
                {
                }
            }

            return new Point((screenPosition.X * repScaleWidth), screenPosition.Y * repScaleHeight);
        }

        /// <summary>
        /// Any alignment pair not listed falls back to Left.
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
