/*
 * Holds the string keys for stored user settings, each equal to its own field name. The fields are
 * static readonly rather than const, so other assemblies read the value at run time instead of
 * copying it into their own build. Changing a value changes which stored setting gets looked up.
 */
namespace Core.Utility.Models
{
    public static class UserSettingKeys
    {
        public static readonly string ShowGuidedTour = "ShowGuidedTour";
        public static readonly string EnableLogging = "EnableLogging";
        public static readonly string DefaultWindowStyle = "DefaultWindowStyle";
        public static readonly string DefaultWindowHeight = "DefaultWindowHeight";
        public static readonly string DefaultWindowWidth = "DefaultWindowWidth";
        public static readonly string AddressCache = "AddressCache";
        public static readonly string ApplicationLanguage = "ApplicationLanguage";
        public static readonly string ThemeModel = "ThemeModel";
        public static readonly string TargetResolution = "TargetResolution";
        public static readonly string CaptureQuality = "CaptureQuality";
        public static readonly string CaptureSpeed = "CaptureSpeed";
    }
}
