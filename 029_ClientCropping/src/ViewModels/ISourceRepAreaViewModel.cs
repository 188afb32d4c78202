using Client.Common.ViewModels;
using Client.Cropping.Models;

namespace Client.Cropping.ViewModels
{
    public interface ISourceRepAreaViewModel
    {
        void Initialise(ICroppingContext context);

        IZoomScalingControlsViewModel ZoomScalingControlsViewModel { get; }
    }
}
