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
                SourcePropertyIcon.aspect_ratio => "dp_aspect_ratio",
                SourcePropertyIcon.App_Path => "dp_App_Path",
                SourcePropertyIcon.audio_enabled => "dp_audio_enabled",
                SourcePropertyIcon.brightness => "dp_brightness",
                SourcePropertyIcon.colordomain => "appbar_colordomain",
                SourcePropertyIcon.Command_Line => "dp_Command_Line",
                SourcePropertyIcon.contrast => "dp_contrast",
                SourcePropertyIcon.device_resolution => "dp_resolution",
                SourcePropertyIcon.interlace => "appbar_interlace",
                SourcePropertyIcon.equalisation => "appbar_equalisation",
                SourcePropertyIcon.file_location => "dp_file_location",
                SourcePropertyIcon.globe => "appbar_globe",
                SourcePropertyIcon.hue => "dp_hue",
                SourcePropertyIcon.Icon => "dp_Icon",
                SourcePropertyIcon.linkrate => "appbar_linkrate",
                SourcePropertyIcon.tiles_nine => "appbar_tiles_nine",
                SourcePropertyIcon.file_name => "dp_file_name",
                SourcePropertyIcon.pixelformat => "dp_pixelformat",
                SourcePropertyIcon.refresh_rate => "dp_refresh_rate",
                SourcePropertyIcon.capture_rate => "dp_capture_rate",
                SourcePropertyIcon.refresh_rate_timed => "dp_refresh_rate_timed",
                SourcePropertyIcon.resolution => "dp_resolution",
                SourcePropertyIcon.rotation => "dp_rotation",
                SourcePropertyIcon.saturation => "dp_saturation",
                SourcePropertyIcon.types => "dp_types",
                SourcePropertyIcon.internet => "dp_internet",
                SourcePropertyIcon.videostandard => "dp_videostandard",
                SourcePropertyIcon.App_Title => "dp_App_Title",
                SourcePropertyIcon.tiles_add => "appbar_tiles_add",
                SourcePropertyIcon.cropping => "dp_cropping",
                SourcePropertyIcon.refresh => "appbar_refresh",
                SourcePropertyIcon.arrow_down => "appbar_arrow_down",
                SourcePropertyIcon.arrow_collapsed => "appbar_arrow_collapsed",
                SourcePropertyIcon.network => "appbar_network",
                SourcePropertyIcon.jitter_buffer => "dp_jitter_buffer",
                SourcePropertyIcon.video_cache => "dp_video_cache",
                SourcePropertyIcon.arrow_right => "appbar_arrow_right",
                SourcePropertyIcon.magnifier => "appbar_magnify",
                SourcePropertyIcon.transport_protocol => "dp_transport_protocol",
                SourcePropertyIcon.user => "appbar_page_copy",
                SourcePropertyIcon.arrow_expand => "appbar_arrow_expand",
                SourcePropertyIcon.border => "appbar_border_top",
                SourcePropertyIcon.border_colour => "dp_border_colour",
                SourcePropertyIcon.border_flash_colour => "dp_border_flash_colour",
                SourcePropertyIcon.border_normal => "appbar_border_outside",
                SourcePropertyIcon.screenshot => "appbar_browser",
                SourcePropertyIcon.sound => "appbar_sound_left_right",
                SourcePropertyIcon.key => "dp_lock",
                SourcePropertyIcon.key_pass => "dp_lock_pass",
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
