/*
 * Declares the contract for a banner properties model. It holds one banner region, which
 * SetBannerRegion sets and ClearWindowRegion clears. Width, height, X and Y are exposed as
 * DoubleRangeProperty ranges, and the position and size setters return Tasks. Initialise takes the
 * wall.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Client.Domain.Asset;
using Client.WallController.Windows;

namespace Client.WallController.Asset.StatusBar
{
    public interface IBannerPropertiesModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        DoubleRangeProperty WidthRange { get; }
        DoubleRangeProperty HeightRange { get; }
        DoubleRangeProperty XRange { get; }
        DoubleRangeProperty YRange { get; }
        IBannerRegion BannerRegion { get; }
        void Initialise(IWall wall);
        void SetBannerRegion(IBannerRegion region);
        void ClearWindowRegion();
        Task SetRegionPositionAsync(double x, double y);
        Task SetRegionHeightAsync(double newHeight);
        Task SetRegionWidthAsync(double newWidth);
    }
}
