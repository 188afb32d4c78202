/*
 * Builds two read-only status strings from a shared cropping context and re-raises their change
 * notifications when related context properties change. For example, it produces "Src | 1920 x
 * 1080" for the source name and work-area size, and "8 x 4" for the step sizes. Both getters need
 * Initialise to have stored the context first.
 */
using System.ComponentModel;
using Client.Cropping.Models;
using Client.Mvvm;

namespace Client.Cropping.ViewModels
{
	public class CroppingStatusViewModel : ViewModelBase, ICroppingStatusViewModel
    {
        private ICroppingContext croppingContext;

        public string OriginalSourceInfo
        {
            get => croppingContext.SelectedSource.Name + " | " + croppingContext.WorkAreaWidth.ToString() + " x " + croppingContext.WorkAreaHeight.ToString();
        }

        public string StepSize
        {
			get => croppingContext.HorizontalStep.ToString() + " x " + croppingContext.VerticalStep.ToString();
        }

        public void Initialise(ICroppingContext croppingContext)
        {
            this.croppingContext = croppingContext;
            croppingContext.PropertyChanged += CroppingContextOnPropertyChanged;
        }

        private void CroppingContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ICroppingContext.WorkAreaWidth):
                case nameof(ICroppingContext.WorkAreaHeight):
                case nameof(ICroppingContext.SelectedSource):
                    OnPropertyChanged(nameof(OriginalSourceInfo));
                    break;
                // StepSize is re-announced when DesignModeCropping changes, because the switch has
                // no case for HorizontalStep or VerticalStep.
                case nameof(ICroppingContext.DesignModeCropping):
                    OnPropertyChanged(nameof(StepSize));
                    break;
            }
        }
    }
}
