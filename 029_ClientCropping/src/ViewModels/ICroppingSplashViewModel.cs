using System.Windows.Input;
using Client.Domain.Enums;

namespace Client.Cropping.ViewModels
{
    public interface ICroppingSplashViewModel
    {
        SourceSnapshotError CurrentSourceSnapshotError { get; set; }

        void Initialise(ICommand closeCroppingUi);
    }
}
