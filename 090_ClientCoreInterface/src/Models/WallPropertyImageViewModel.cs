/*
 * Turns a wall's screen rectangles into an origin-aligned layout for rendering. Setting Screens
 * recomputes the wall's width and height. When the list is non-empty and within the renderable
 * limits, it also builds a copy of the screens shifted so the top-left corner of their bounding
 * box sits at 0,0; otherwise it sets one of two error flags. DisplayScreensArrangement is true
 * only when neither error flag is set.
 */
namespace Client.Core.Interface.Models
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Client.Mvvm;

    public class WallPropertyImageViewModel : ViewModelBase
    {
        /// <summary>
        /// Walls wider than 23000 or taller than 7500 units fail the size check in
        /// UpdateDimensions; values exactly equal to these limits still pass.
        /// </summary>
        private const int MaxWallWidthRenderable = 23000;

        private const int MaxWallHeightRenderable = 7500;

        /// <summary>
        /// Serialises each Screens assignment together with its recalculation, so two setters
        /// cannot interleave their updates.
        /// </summary>
        private readonly object synchronisationObject = new object();

        private List<Rectangle> screens;

        private int wallWidth;

        private int wallHeight;

        private List<Rectangle> repositionedScreens;

        private bool displayUnknownScreensError;

        private bool displayScreensSizeError;

        public WallPropertyImageViewModel()
        {
            this.Screens = new List<Rectangle>();
            this.RepositionedScreens = new List<Rectangle>();
            this.DisplayUnknownScreensError = false;
            this.DisplayScreensSizeError = false;
        }

        public List<Rectangle> Screens
        {
            get
            {
                return this.screens;
            }

            set
            {
                lock (this.synchronisationObject)
                {
                    // The value must be non-null, because UpdateDimensions reads its Count; the
                    // Screens notification fires only after the lock is released.
                    this.screens = value;
                    this.UpdateDimensions();
                }

                this.OnPropertyChanged(nameof(this.Screens));
            }
        }

        public List<Rectangle> RepositionedScreens
        {
            get
            {
                return this.repositionedScreens;
            }

            set
            {
                this.repositionedScreens = value;
                this.OnPropertyChanged(nameof(this.RepositionedScreens));
            }
        }

        public int WallWidth
        {
            get
            {
                return this.wallWidth;
            }

            set
            {
                this.wallWidth = value;
                this.OnPropertyChanged(nameof(this.WallWidth));
            }
        }

        public int WallHeight
        {
            get
            {
                return this.wallHeight;
            }

            set
            {
                this.wallHeight = value;
                this.OnPropertyChanged(nameof(this.WallHeight));
            }
        }

        public bool DisplayUnknownScreensError
        {
            get
            {
                return this.displayUnknownScreensError;
            }

            set
            {
                this.displayUnknownScreensError = value;
                // DisplayScreensArrangement is derived from both error flags, so each flag setter
                // also notifies it.
                this.OnPropertyChanged(nameof(this.DisplayScreensArrangement));
                this.OnPropertyChanged(nameof(this.DisplayUnknownScreensError));
            }
        }

        public bool DisplayScreensSizeError
        {
            get
            {
                return this.displayScreensSizeError;
            }

            set
            {
                this.displayScreensSizeError = value;
                this.OnPropertyChanged(nameof(this.DisplayScreensArrangement));
                this.OnPropertyChanged(nameof(this.DisplayScreensSizeError));
            }
        }

        public bool DisplayScreensArrangement
        {
            get
            {
                return !this.displayScreensSizeError && !this.DisplayUnknownScreensError;
            }
        }

        private void UpdateDimensions()
        {
            // Cleared first so an earlier oversize result does not persist. On the empty path,
            // WallWidth, WallHeight and RepositionedScreens all keep their earlier values; on the
            // oversize path, only RepositionedScreens does.
            this.DisplayScreensSizeError = false;

            if (this.screens.Count == 0)
            {
                this.DisplayUnknownScreensError = true;
                return;
            }

            this.DisplayUnknownScreensError = false;

            // Calculate wall width
            var leftMost = this.screens.Min(x => x.X);

            // Bounding box across all screens: (100,50,1920,1080) and (2020,50,1920,1080) give
            // leftMost 100 and a rightmost edge of 3940, so WallWidth is 3840; topMost 50 and a
            // bottom edge of 1130 give WallHeight 1080.
            this.WallWidth = this.screens.Max(x => x.X + x.Width) - leftMost;

            // Calculate wall height
            var topMost = this.screens.Min(x => x.Y);

            this.WallHeight = this.screens.Max(x => x.Y + x.Height) - topMost;

            if (this.WallHeight > MaxWallHeightRenderable || this.WallWidth > MaxWallWidthRenderable)
            {
                this.DisplayScreensSizeError = true;
                return;
            }

            var repositioned = new List<Rectangle>();

            foreach (var screen in this.screens)
            {
                // Shifts each screen by the bounding box origin, turning the example into (0,0)
                // and (1920,0) with sizes unchanged; a new list is assigned rather than the old
                // one being edited.
                repositioned.Add(new Rectangle(screen.X - leftMost, screen.Y - topMost, screen.Width, screen.Height));
            }

            this.RepositionedScreens = repositioned;
        }
    }
}
