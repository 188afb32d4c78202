/*
 * Exposes the cropping context's work-area size, background image, splash state and splash view
 * model to the source display area, re-raising the context's change notifications under its own
 * property names. Initialise must run before these properties are read. It subscribes to the
 * context and passes it to the zoom controls.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Client.Common.Interfaces;
using Client.Common.ViewModels;
using Client.Cropping.Models;
using Client.Mvvm;

namespace Client.Cropping.ViewModels
{
    public class SourceRepAreaViewModel : ViewModelBase, ISourceRepAreaViewModel
    {
        private ICroppingContext croppingContext;

        /// <summary>
        ///     Initialises a new instance of the <see cref="SourceRepAreaViewModel" /> class.
        /// </summary>
        /// <param name="zoomScalingControlsViewModel">The Zoom Scaling Controls View Model.</param>
        public SourceRepAreaViewModel(IZoomScalingControlsViewModel zoomScalingControlsViewModel)
        {
            this.ZoomScalingControlsViewModel = zoomScalingControlsViewModel;
        }

        public IZoomScalingControlsViewModel ZoomScalingControlsViewModel { get; }

        public int SourceWidth => this.croppingContext.WorkAreaWidth;

        public int SourceHeight => this.croppingContext.WorkAreaHeight;

        public BitmapImage SourceImage => this.croppingContext.BackgroundImage;

        public ICroppingContext CroppingContext => this.croppingContext;

        /// <summary>
        /// Gets a value indicating whether to display the splash screen.
        /// </summary>
        public bool DisplaySplashScreen => this.croppingContext.DisplaySplashScreen;

        /// <summary>
        /// Taken from the context's snapshot service on each read.
        /// </summary>
        public ICroppingSplashViewModel CroppingSplashViewModel => this.croppingContext.RefreshSnapshotService.CroppingSplashViewModel;

        public void Initialise(ICroppingContext context)
        {
            this.croppingContext = context;
            this.croppingContext.PropertyChanged += this.CroppingContextOnPropertyChanged;

            // The cast means the context object must also implement ICommonContext, or an
            // InvalidCastException is thrown.
            this.ZoomScalingControlsViewModel.Initialise((ICommonContext)context);
        }

        /// <summary>
        /// Each name is checked separately, so one event raises at most one mapped notification;
        /// unmatched names are ignored.
        /// </summary>
        private void CroppingContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ICroppingContext.WorkAreaWidth))
            {
                this.OnPropertyChanged(nameof(this.SourceWidth));
            }

            if (e.PropertyName == nameof(ICroppingContext.WorkAreaHeight))
            {
                this.OnPropertyChanged(nameof(this.SourceHeight));
            }

            if (e.PropertyName == nameof(ICroppingContext.BackgroundImage))
            {
                this.OnPropertyChanged(nameof(this.SourceImage));
            }

            // The nameof here yields "DisplaySplashScreen".
            if (e.PropertyName != nameof(CroppingContext.DisplaySplashScreen))
            {
                return;
            }

            this.OnPropertyChanged(nameof(this.DisplaySplashScreen));
        }
    }
}
