/*
 * Describes the state behind a window's property panel: the selected display region, size and
 * position ranges, frame styling and favourites, with changes reported through
 * INotifyPropertyChanged. Callers hand the wall and the two child view models to Initialise. They
 * then point the model at a region with SetWindowRegion or drop it with ClearWindowRegion.
 */
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.WallController.Properties;
using Client.WallController.ViewModels.Frames;
using Client.WallController.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Media;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Domain.Asset;

namespace Client.WallController.Windows
{
    public interface IWindowPropertiesModel : INotifyPropertyChanged
    {
        IDisplayRegion WindowRegion { get; }
        bool AreDimensionsLinked { get; set; }
        bool MaintainAspectRatio { get; set; }
        /// <summary>
        /// Width, height and both position coordinates each get their own range property, four in
        /// all.
        /// </summary>
        DoubleRangeProperty WidthRange { get; }
        DoubleRangeProperty HeightRange { get; }
        DoubleRangeProperty XRange { get; }
        DoubleRangeProperty YRange { get; }
        ColourFrameStyle FrameStyle { get; set; }
        Color UserDefinedColour { get; set; }
        bool IsWindowTemplate { get; }
        IWallFrameSettingsViewModel WallFrameSettingsViewModel { get; set; }
        ISaveAssetViewModel SaveAssetViewModel { get; set; }
        bool DisplaySaveAssetButton { get; }

        /// <summary>
        /// The wall frame settings and save-asset view models passed here are the same types as the
        /// settable properties above.
        /// </summary>
        void Initialise(IWall wall, IWallFrameSettingsViewModel wallFrameSettingsViewModel, ISaveAssetViewModel saveAssetViewModel);
        List<IFavouriteDefinition> GetFavouritesAsync();
        /// <summary>
        /// Unlike the favourite calls on IWindowOperations, these take no service proxy or region
        /// arguments.
        /// </summary>
        Task DeleteFavouriteAsync(System.Guid id);
        Task AddFavouriteAsync(NewFavouriteDefinitionRequest request);
        Task SetRegionHeightAsync(double height);
        Task SetRegionWidthAsync(double width);
        /// <summary>
        /// The flag marks whether the region change comes from applying a window template.
        /// </summary>
        void SetWindowRegion(IDisplayRegion region, bool isTriggeredByTemplate);
        Task SetRegionPositionAsync(double x, double y);
        Task SetWindowId(int windowId);
        void ClearWindowRegion();
    }
}
