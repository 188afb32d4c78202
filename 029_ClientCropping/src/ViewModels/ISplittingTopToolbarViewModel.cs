using Client.Cropping.Models;
using Client.WallController;

namespace Client.Cropping.ViewModels
{
    public interface ISplittingTopToolbarViewModel
    {
        void Initialise(ICroppingContext context, IWall wall);
    }
}
