/*
 * Lets the user drag a banner region around the wall representation. Each drag step moves the
 * bound view model's BannerArea by the drag offset, keeps it inside the wall bounds, and truncates
 * it to whole pixels. It then raises a private event that feeds an Rx stream. The stream is
 * throttled to 100 ms and observed on the dispatcher, so the wall receives MoveResizeBanner only
 * once the pointer pauses. The WallRep used for both bounds and updates is found on the first drag
 * and cached.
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
    public class BannerMoveThumb : Thumb
    {
        /// <summary>
        /// Sequence built from BannerMoved that emits only after 100 ms with no further move, so a
        /// continuous drag pushes one wall update per pause rather than one per mouse step.
        /// </summary>
        private readonly IObservable<object> bannerMovedObservable;

        private event EventHandler BannerMoved;

        /// <summary>
        /// Stays null until a DragDelta finds it in the visual tree; MoveBanner uses it without a
        /// check, so it relies on a drag step having run first.
        /// </summary>
        private WallRep rep;

        public BannerMoveThumb()
        {
            this.DragDelta += this.MoveThumb_DragDelta;

            // Throttle fires on a timer thread, so ObserveOnDispatcher is what lets MoveBanner
            // touch the UI-bound view model and WallRep.
            this.bannerMovedObservable = Observable.FromEventPattern<EventHandler, EventArgs>(
                    x => this.BannerMoved += x,
                    x => this.BannerMoved -= x).Throttle(TimeSpan.FromMilliseconds(100))
                .ObserveOnDispatcher();

            this.bannerMovedObservable.Subscribe(x => this.MoveBanner());
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Thumb marks the press handled; clearing the flag lets the mouse-down keep routing to
            // ancestors, such as a selection handler on the region.
            e.Handled = false;
        }

        private void MoveBanner()
        {
            var bannerRegionViewModel = this.DataContext as BannerRegionViewModel;

            if (bannerRegionViewModel == null) { return; }

            this.rep.MoveResizeBanner(bannerRegionViewModel.Region);
        }

        private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var senderAsControl = sender as Control;

            if (senderAsControl == null)
            {
                return;
            }

            var bannerRegionViewModel = this.DataContext as IBannerRegionViewModel;

            if (bannerRegionViewModel == null)
            {
                return;
            }

            // Lookup goes up to the ContentControl named "RepWindowControl" and then to the
            // WallRep above it; if either is missing the step is dropped and the lookup is retried
            // on the next delta.
            if (this.rep == null)
            {
                var parentContentControl = VisualTreeHelper.FindParent<ContentControl>(senderAsControl, "RepWindowControl");
                if (parentContentControl == null) { return; }

                var parentWallRep = VisualTreeHelper.TryFindParent<WallRep>(parentContentControl) as WallRep;
                if (parentWallRep == null) { return; }

                this.rep = parentWallRep;
            }

            var wallBounds = this.rep.WallTopology.WallBounds;
            var bounds = bannerRegionViewModel.BannerArea;

            // The top edge is checked first. With wall 0..1080, Y 1000, height 100 and a change of
            // +10: 1110 > 1080, so top becomes 980. A banner taller than the wall stays pinned to
            // the top.
            var top = bounds.Y + e.VerticalChange;
            if (bounds.Y + e.VerticalChange < wallBounds.Top)
            {
                top = wallBounds.Top;
            }
            else if (bounds.Y + e.VerticalChange + bounds.Height > wallBounds.Bottom)
            {
                top = wallBounds.Bottom - bounds.Height;
            }

            var left = bounds.X + e.HorizontalChange;
            if (bounds.X + e.HorizontalChange < wallBounds.Left)
            {
                left = wallBounds.Left;
            }
            else if (bounds.X + e.HorizontalChange + bounds.Width > wallBounds.Right)
            {
                left = wallBounds.Right - bounds.Width;
            }

            //Now snap to a whole pixel position.
            bannerRegionViewModel.BannerArea.X = (int)left;
            bannerRegionViewModel.BannerArea.Y = (int)top;

            // The view model already holds the new position here; only the push to the wall waits
            // for the throttle.
            BannerMoved?.Invoke(this, EventArgs.Empty);
        }
    }
}
