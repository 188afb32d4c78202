using System.Drawing;

namespace Server.Service.WallController.Interface.Asset
{
    public interface IBannerLocationConversionService
    {
        Rectangle ClipRectToWallDimensions(Rectangle clientPosition);

        Rectangle CenterOnDropPoint(Rectangle clientPosition);

        int GetMarginFromHeightAndFontSize(int height, int fontSizePx);

        Rectangle AdjustWallToDesktopCoordinates(Rectangle regionPosition);
    }
}
