using Client.Cropping.Models;

namespace Client.Cropping.ViewModels
{
    public interface ICroppingStatusViewModel
    {
        void Initialise(ICroppingContext croppingContext);
    }
}
