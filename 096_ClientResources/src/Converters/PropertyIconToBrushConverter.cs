/*
 * Turns a SourcePropertyIcon value into a vector icon taken from the application's resources.
 * Convert checks the input type, GetResourceKeyFromPropertyIcon maps the enum value to a resource
 * key name, and TryFindResource looks that key up through Application.Current and casts the result
 * to Canvas. Despite the brush in the class name, what reaches the binding is a Canvas or null.
 * Conversion runs one way only.
 */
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
            // Input that is not a SourcePropertyIcon, including null, yields null instead of
            // throwing, so a binding on an unset value produces no content.
            if (!(value is SourcePropertyIcon sourcePropertyIcon))
            {
                return null;
            }
            // A missing key and a resource that is not a Canvas both end here as null, because
            // TryFindResource hands back null in either case.
            if (TryFindResource(GetResourceKeyFromPropertyIcon(sourcePropertyIcon), out var content))
            {
                return content;
            }
            return null;
        }

        private static string GetResourceKeyFromPropertyIcon(SourcePropertyIcon sourcePropertyIcon)
        {
            // Keys are dp_ or appbar_ resource names, and several members share one key:
            // device_resolution and Resolution both give dp_resolution. A member without an arm
            // reaches the discard arm, whose NotImplementedException is not caught in Convert and
            // so leaves the conversion as an exception.
            return sourcePropertyIcon switch
            {
                SourcePropertyIcon.AspectRatio => "dp_aspect_ratio",
                SourcePropertyIcon.ApplicationPath => "dp_App_Path",
                SourcePropertyIcon.AudioEnabled => "dp_audio_enabled",
                SourcePropertyIcon.Brightness => "dp_brightness",
                SourcePropertyIcon.ColourDomain => "appbar_colordomain",
                SourcePropertyIcon.CommandLine => "dp_Command_Line",
                SourcePropertyIcon.Contrast => "dp_contrast",
                SourcePropertyIcon.device_resolution => "dp_resolution",
                SourcePropertyIcon.Deinterlace => "appbar_interlace",
                SourcePropertyIcon.Equalisation => "appbar_equalisation",
                SourcePropertyIcon.FileLocation => "dp_file_location",
                SourcePropertyIcon.globe => "appbar_globe",
                SourcePropertyIcon.Hue => "dp_hue",
                SourcePropertyIcon.Icon => "dp_Icon",
                SourcePropertyIcon.LinkRate => "appbar_linkrate",
                SourcePropertyIcon.tiles_nine => "appbar_tiles_nine",
                SourcePropertyIcon.Name => "dp_file_name",
                SourcePropertyIcon.PixelFormat => "dp_pixelformat",
                SourcePropertyIcon.RefreshRateHz => "dp_refresh_rate",
                SourcePropertyIcon.CaptureRate => "dp_capture_rate",
                SourcePropertyIcon.RefreshRateTimed => "dp_refresh_rate_timed",
                SourcePropertyIcon.Resolution => "dp_resolution",
                SourcePropertyIcon.Rotation => "dp_rotation",
                SourcePropertyIcon.Saturation => "dp_saturation",
                SourcePropertyIcon.types => "dp_types",
                SourcePropertyIcon.internet => "dp_internet",
                SourcePropertyIcon.VideoStandard => "dp_videostandard",
                SourcePropertyIcon.App_Title => "dp_App_Title",
                SourcePropertyIcon.tiles_add => "appbar_tiles_add",
                SourcePropertyIcon.Cropping => "dp_cropping",
                SourcePropertyIcon.Refresh => "appbar_refresh",
                SourcePropertyIcon.arrow_down => "appbar_arrow_down",
                SourcePropertyIcon.arrow_collapsed => "appbar_arrow_collapsed",
                SourcePropertyIcon.network => "appbar_network",
                SourcePropertyIcon.Jitter => "dp_jitter_buffer",
                SourcePropertyIcon.Cache => "dp_video_cache",
                SourcePropertyIcon.arrow_right => "appbar_arrow_right",
                SourcePropertyIcon.magnifier => "appbar_magnify",
                SourcePropertyIcon.TransportProtocol => "dp_transport_protocol",
                SourcePropertyIcon.user => "appbar_page_copy",
                SourcePropertyIcon.arrow_expand => "appbar_arrow_expand",
                SourcePropertyIcon.border => "appbar_border_top",
                SourcePropertyIcon.BorderColour => "dp_border_colour",
                SourcePropertyIcon.BorderAltColour => "dp_border_flash_colour",
                SourcePropertyIcon.border_normal => "appbar_border_outside",
                SourcePropertyIcon.screenshot => "appbar_browser",
                SourcePropertyIcon.sound => "appbar_sound_left_right",
                SourcePropertyIcon.key => "dp_lock",
                SourcePropertyIcon.key_pass => "dp_lock_pass",
                _ => throw new NotImplementedException("Unable to convert unsupported PropertyIcon"),
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting an icon back to its enum value is not supported.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns false only when the key is not found; true can still come with a null Canvas
        /// when the resource exists but has another type.
        /// </summary>
        private static bool TryFindResource(string resourceKey, out Canvas returnValue)
        {
            Canvas content;
            try
            {
                // FindResource throws ResourceReferenceKeyNotFoundException for an unknown key
                // instead of returning null, which is why the lookup sits in try/catch; the as
                // cast turns a non-Canvas resource into null.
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
