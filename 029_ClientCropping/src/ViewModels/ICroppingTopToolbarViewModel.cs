using Client.Cropping.Models;
using Client.WallController;

namespace Client.Cropping.ViewModels
{
    public interface ICroppingTopToolbarViewModel
    {
        void Initialise(ICroppingContext context, IWall wall);
    }
}
