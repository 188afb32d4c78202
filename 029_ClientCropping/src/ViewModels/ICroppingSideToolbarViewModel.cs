using Client.Cropping.Models;

namespace Client.Cropping.ViewModels
{
    public interface ICroppingSideToolbarViewModel
    {
        void Initialise(ICroppingContext context);
    }
}
