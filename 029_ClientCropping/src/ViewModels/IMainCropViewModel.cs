using Client.Cropping.Models;
using Client.WallController;

namespace Client.Cropping.ViewModels
{
    public interface IMainCropViewModel
    {
        void Initialise(CroppingContext context, IWall wall);
    }
}
