using Client.Common.Interfaces;
using Xceed.Wpf.Toolkit.Zoombox;

namespace Client.Common.ViewModels
{
    /// <summary>
    /// Keeps a representation's zoom box in its default view, fitted to its bounds, until the user zooms or pans
    /// it, and gives the context's zoom to fit command to the zoom box.
    /// </summary>
    public class ZoomScalingControlsViewModel : IZoomScalingControlsViewModel
    {
        private Zoombox zoomboxToFit;
        private bool fitting;

        /// <summary>
        /// Gets whether the view is the fitted one, so that a new size of the zoom box fits it again.
        /// </summary>
        public bool IsDefaultView { get; private set; } = true;

        /// <summary>
        /// The zoom box that the context's zoom to fit command fits.
        /// </summary>
        public void SetZoomboxActions(Zoombox zoombox)
        {
            zoomboxToFit = zoombox;
        }

        /// <summary>
        /// Fits the zoom box to its bounds and returns to the default view.
        /// </summary>
        public void FitToBounds(Zoombox zoombox)
        {
            fitting = true;
            try
            {
                zoombox.FitToBounds();
            }
            finally
            {
                fitting = false;
            }

            IsDefaultView = true;
        }

        /// <summary>
        /// Called when the zoom box's view changed: a change that no fit made is the user's zoom or pan.
        /// </summary>
        public void UpdateView(Zoombox zoombox)
        {
            if (!fitting)
            {
                IsDefaultView = false;
            }
        }

        /// <summary>
        /// Hands the context the zoom to fit of this view model's zoom box.
        /// </summary>
        public void Initialise(ICommonContext commonContext)
        {
            commonContext.ZoomToFit = ZoomToFit;
        }

        private void ZoomToFit()
        {
            if (zoomboxToFit != null)
            {
                FitToBounds(zoomboxToFit);
            }
        }
    }
}
