/*
 * Declares asynchronous setters for window and source display properties, each given its new value
 * as a raw string. Most address the target by a source definition Guid plus a source instance
 * Guid. The setters group by source kind, web page, PDF, RGB and SQX, alongside general rotation,
 * aspect ratio and pixel format.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Services
{
    public interface ISourcePropertyDefinitionService
    {
        /// <summary>
        /// Unlike the Guid-keyed setters below, this and SetAudioAsync address their target by a
        /// string window id.
        /// </summary>
        Task SetZIndexAsync(string windowId, string value);
        Task SetAudioAsync(string windowId, string value);
        Task SetRotationAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetAspectRatioAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        /// <summary>
        /// The only setter taking a DisplayRegionDto, and the only one without the Async suffix,
        /// though it still returns a Task.
        /// </summary>
        Task SetWindowBorders(DisplayRegionDto displayRegionDto, string value);
        Task SetWebPageRefreshIntervalAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetWebPageVerticalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetWebPageZoomAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetWebPageHorizontalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        /// <summary>
        /// The SQX setters also need a display region Guid as a fourth argument, besides the source
        /// definition and instance Guids.
        /// </summary>
        Task SetSQXJitterAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value, Guid displayRegionId);
        Task SetSQXCacheAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value, Guid displayRegionId);
        Task SetPixelFormatAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        /// <summary>
        /// Takes only a source definition Guid and no value string, unlike every other setter here.
        /// </summary>
        Task SetStreamingStatusAsync(Guid sourceDefinitionId);
        Task SetPdfHorizontalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetPdfVerticalScrollAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetPdfZoomAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetPdfPageNumberAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetPdfToolbarEnabledAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetPdfViewModeAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbInterlacingAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbColourDomainAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbLinkRateAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbEqualisationAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbBrightnessAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbContrastAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbHueAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
        Task SetRgbSaturationAsync(Guid sourceDefinitionId, Guid sourceInstanceId, string value);
    }
}
