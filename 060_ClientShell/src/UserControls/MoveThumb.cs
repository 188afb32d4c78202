/*
 * Lets the user drag a display window around the wall representation. Pressing the left button
 * locks the window view model's client-region callbacks, and releasing unlocks them. Between the
 * two, each drag step moves WindowRect by the drag offset, keeps it inside the wall bounds, and
 * truncates it to whole pixels. The step then raises WindowMoved, which is throttled to 100 ms and
 * observed on the dispatcher before MoveResizeWindow tells the cached WallRep. The WallRep is
 * found in the visual tree on the first drag step.
 */
using System;
using System.Drawing;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Client.Controls.Canvas;
using Client.Domain.Models;
using Core.Windows.Utility;

namespace Client.Shell.UserControls
{
    public class MoveThumb : Thumb
    {
        private readonly IObservable<object> windowMovedObservable;

        private event EventHandler WindowMoved;

        /// <summary>
        /// Filled on the first successful DragDelta; MoveResizeWindow uses it without a check.
        /// </summary>
        private WallRep rep;

        public MoveThumb()
        {
            this.DragDelta += this.MoveThumb_DragDelta;

            // Emits once 100 ms pass without a move, then returns to the UI thread for the wall
            // update.
            this.windowMovedObservable = Observable.FromEventPattern<EventHandler, EventArgs>(
                    x => this.WindowMoved += x,
                    x => this.WindowMoved -= x).Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOnDispatcher();

            this.windowMovedObservable.Subscribe(x => this.MoveResizeWindow());
        }

        private void MoveResizeWindow()
        {
            if (!(this.DataContext is DisplayRegionViewModel window)) { return; }

            this.rep.MoveResizeWindow(window.Region);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Undoes Thumb's handling so the press still routes to ancestors.
            e.Handled = false;

            if (!(this.DataContext is DisplayRegionViewModel window)) { return; }

            // Locks callbacks at press; the matching unlock is in OnMouseLeftButtonUp.
            window.LockClientRegionCallbacks();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (!(this.DataContext is DisplayRegionViewModel window)) { return; }

            window.UnlockClientRegionCallback();
        }

        private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var senderAsControl = sender as Control;

            if (senderAsControl == null)
            {
                return;
            }

            var window = this.DataContext as DisplayRegionViewModel;

            if (window == null)
            {
                return;
            }

            if (this.rep == null)
            {
                // Needs a ContentControl named "RepWindowControl" with a WallRep above it;
                // otherwise the step is ignored and the lookup is retried next time.
                var parentContentControl = VisualTreeHelper.FindParent<ContentControl>(senderAsControl, "RepWindowControl");
                if (parentContentControl == null) { return; }

                var parentWallRep = VisualTreeHelper.TryFindParent<WallRep>(parentContentControl) as WallRep;
                if (parentWallRep == null) { return; }

                this.rep = parentWallRep;
            }

            var wallBounds = this.rep.WallTopology.WallBounds;
            NordeviaRect windowBounds = window.WindowRect;

            var top = windowBounds.Y + e.VerticalChange;
            if (windowBounds.Y + e.VerticalChange < wallBounds.Top)
            {
                top = wallBounds.Top;
            }
            else if (windowBounds.Y + e.VerticalChange + windowBounds.Height > wallBounds.Bottom)
            {
                top = wallBounds.Bottom - windowBounds.Height;
            }

            // For example, with wall right 1920, X 1850, width 200 and a change of +30: 2080 >
            // 1920, so left becomes 1720. The left clamp is checked first and wins for windows
            // wider than the wall.
            var left = windowBounds.X + e.HorizontalChange;
            if (windowBounds.X + e.HorizontalChange < wallBounds.Left)
            {
                left = wallBounds.Left;
            }
            else if (windowBounds.X + e.HorizontalChange + windowBounds.Width > wallBounds.Right)
            {
                left = wallBounds.Right - windowBounds.Width;
            }

            //Now snap to a whole pixel position.
            windowBounds.X = (int)left;
            // The int casts truncate toward zero.
            windowBounds.Y = (int)top;

            this.WindowMoved?.Invoke(this, EventArgs.Empty);
            // Marks the drag step consumed so it does not route further.
            e.Handled = true;
        }
    }
}
