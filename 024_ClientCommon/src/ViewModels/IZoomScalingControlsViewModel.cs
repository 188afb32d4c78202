using Client.Common.Interfaces;
using Xceed.Wpf.Toolkit.Zoombox;

namespace Client.Common.ViewModels
{
    public interface IZoomScalingControlsViewModel
    {

        bool IsDefaultView { get; }

        void SetZoomboxActions(Zoombox zoombox);
        void FitToBounds(Zoombox zoombox);
        void UpdateView(Zoombox zoombox);

        //To communicate between zoomControl viewmodel to zoomtofit (command) in the LayoutEditor viewmodel
        //allows zoomtofit definition to be kept separate
        // ReSharper disable once UnusedMemberInSuper.Global
        void Initialise(ICommonContext commonContext);

    }
}
