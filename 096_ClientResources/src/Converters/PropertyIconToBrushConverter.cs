using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Server.WebAPI.Interface.Models.Enums;

namespace Client.Resources.Converters
{
    public class PropertyIconToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is SourcePropertyIcon sourcePropertyIcon))
            {
                return null;
            }
            if (TryFindResource(GetResourceKeyFromPropertyIcon(sourcePropertyIcon), out var content))
            {
                return content;
            }
            return null;
        }

        private static string GetResourceKeyFromPropertyIcon(SourcePropertyIcon sourcePropertyIcon)
        {
            var returnedString = sourcePropertyIcon switch
            {
                SourcePropertyIcon.AspectRatio => "dp_aspect_ratio",
                SourcePropertyIcon.ApplicationPath => "dp_App_Path",
                SourcePropertyIcon.AudioEnabled => "dp_audio_enabled",
                SourcePropertyIcon.Brightness => "dp_brightness",
                SourcePropertyIcon.ColourDomain => "appbar_colordomain",
                SourcePropertyIcon.CommandLine => "dp_Command_Line",
                SourcePropertyIcon.Contrast => "dp_contrast",
                SourcePropertyIcon.CropDimensions => "dp_resolution",
                SourcePropertyIcon.Deinterlace => "appbar_interlace",
                SourcePropertyIcon.Equalisation => "appbar_equalisation",
                SourcePropertyIcon.FileLocation => "dp_file_location",
                SourcePropertyIcon.GlobalSourceLibrary => "appbar_globe",
                SourcePropertyIcon.Hue => "dp_hue",
                SourcePropertyIcon.Icon => "dp_Icon",
                SourcePropertyIcon.LinkRate => "appbar_linkrate",
                SourcePropertyIcon.LocalSourceLibrary => "appbar_tiles_nine",
                SourcePropertyIcon.Name => "dp_file_name",
                SourcePropertyIcon.PixelFormat => "dp_pixelformat",
                SourcePropertyIcon.RefreshRateHz => "dp_refresh_rate",
                SourcePropertyIcon.CaptureRate => "dp_capture_rate",
                SourcePropertyIcon.RefreshRateTimed => "dp_refresh_rate_timed",
                SourcePropertyIcon.Resolution => "dp_resolution",
                SourcePropertyIcon.Rotation => "dp_rotation",
                SourcePropertyIcon.Saturation => "dp_saturation",
                SourcePropertyIcon.SignalType => "dp_types",
                SourcePropertyIcon.URL => "dp_internet",
                SourcePropertyIcon.VideoStandard => "dp_videostandard",
                SourcePropertyIcon.WindowTitle => "dp_App_Title",
                SourcePropertyIcon.Ganging => "appbar_tiles_add",
                SourcePropertyIcon.Cropping => "dp_cropping",
                SourcePropertyIcon.Refresh => "appbar_refresh",
                SourcePropertyIcon.VerticalPixelOffset => "appbar_arrow_down",
                SourcePropertyIcon.Input => "appbar_arrow_collapsed",
                SourcePropertyIcon.RemoteConnection => "appbar_network",
                SourcePropertyIcon.Jitter => "dp_jitter_buffer",
                SourcePropertyIcon.Cache => "dp_video_cache",
                SourcePropertyIcon.HorizontalPixelOffset => "appbar_arrow_right",
                SourcePropertyIcon.Zoom => "appbar_magnify",
                SourcePropertyIcon.TransportProtocol => "dp_transport_protocol",
                SourcePropertyIcon.Password => "appbar_page_copy",
                SourcePropertyIcon.ViewMode => "appbar_arrow_expand",
                SourcePropertyIcon.ToolbarEnabled => "appbar_border_top",
                SourcePropertyIcon.BorderColour => "dp_border_colour",
                SourcePropertyIcon.BorderAltColour => "dp_border_flash_colour",
                SourcePropertyIcon.FrameColour => "appbar_border_outside",
                SourcePropertyIcon.BrowserControl => "appbar_browser",
                SourcePropertyIcon.AudioSynchronisation => "appbar_sound_left_right",
                SourcePropertyIcon.EncryptionMode => "dp_lock",
                SourcePropertyIcon.EncryptionKey => "dp_lock_pass",
                _ => throw new NotImplementedException("Unable to convert unsupported PropertyIcon"),
            };
            return returnedString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static bool TryFindResource(string resourceKey, out Canvas returnValue)
        {
            Canvas content;
            try
            {
                content = Application.Current.FindResource(resourceKey) as Canvas;
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
                returnValue = null;
                return false;
            }

            returnValue = content;
            return true;
        }
    }
}
