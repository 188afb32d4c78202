/*
 * Drives the splash shown while the cropping window waits for a source snapshot. Initialise starts
 * the spinner, stores the close command and sets a translated waiting message. Assigning a
 * snapshot error later stops the spinner and replaces that message. Each text is looked up by
 * section and key, with an English default, and the OEM tag name is substituted where the text
 * needs it. Every settable property raises its own change notification.
 */
using System.Windows.Input;
using Client.Domain.Enums;
using Client.Mvvm;
using Core.Language.Interface.Language;
using Shared.Branding.Infrastructure;

namespace Client.Cropping.ViewModels
{
    public class CroppingSplashViewModel : ViewModelBase, ICroppingSplashViewModel
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly ITranslate translate;
        private ICommand closeCroppingUi;
        private SourceSnapshotError currentSourceSnapshotError;
        private string splashText;

        public CroppingSplashViewModel(IBrandingBootstrapper brandingBootstrapper, ITranslate translate)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.translate = translate;
        }

        public ICommand CloseCroppingUi
        {
            get => closeCroppingUi;

            set
            {
                closeCroppingUi = value;
                OnPropertyChanged(nameof(CloseCroppingUi));
            }
        }

        public SourceSnapshotError CurrentSourceSnapshotError
        {
            get => currentSourceSnapshotError;

            set
            {
                currentSourceSnapshotError = value;
                // The text is converted before this property's own notification is raised, so a
                // SplashText change is announced first.
                ConvertErrorToSplashText(value);
                OnPropertyChanged(nameof(CurrentSourceSnapshotError));
            }
        }

        public string SplashText
        {
            get => splashText;

            set
            {
                splashText = value;
                OnPropertyChanged(nameof(SplashText));
            }
        }

        private bool spinnerRunning;
        public bool SpinnerRunning
        {
            get => spinnerRunning;
            set
            {
	            spinnerRunning = value;
	            OnPropertyChanged(nameof(SpinnerRunning));
            }
        }

        public void Initialise(ICommand closeCroppingUi)
        {
			SpinnerRunning = true;
            CloseCroppingUi = closeCroppingUi;

            // Uses the branded OEM_SQX_TAG string when the branding dictionary has one, otherwise
            // the literal SQX, as the {0} argument of the waiting message.
            var sqx = brandingBootstrapper.OEMStrings.ContainsKey("OEM_SQX_TAG") ? brandingBootstrapper.OEMStrings["OEM_SQX_TAG"] : "SQX";
            SplashText = translate.Element("CroppingSplashScreen", "0004", "Initialise Cropping window, waiting on {0} source's size and image.", sqx);
        }

        private void ConvertErrorToSplashText(SourceSnapshotError sourceSnapshotError)
        {
	        // The spinner stops for any error value, including values with no case below. Those
	        // values leave the previous splash text in place.
	        SpinnerRunning = false;
            switch (sourceSnapshotError)
            {
                case SourceSnapshotError.VisionMaxCapture:
			        SplashText = translate.Element("CroppingSplashScreen", "0001", "Cannot perform cropping whilst at max captures.  Please free up some resources before trying again.");
                    break;
                case SourceSnapshotError.VisionNoSignal:
                    SplashText = translate.Element("CroppingSplashScreen", "0002", "Cannot perform cropping on a source that has no signal.  Please check the signal state before trying again.");
                    break;
                case SourceSnapshotError.UnknownError:
			        SplashText = translate.Element("CroppingSplashScreen", "0003", "An unknown error occurred whilst getting the size and image of the source.");
                    break;
            }
        }
    }
}
