/*
 * Numbers the twelve adjustable capture properties, 0 to 11, carried as the RgbPropertyType of
 * RgbPropertyChangedEventArgs.
 */
namespace NativeAPIs.RGBEasy.Enums
{
    public enum RgbPropertyType
    {
        Brightness = 0,
        ColourDomain = 1,
        Contrast = 2,
        Cropping = 3,
        Equalisation = 4,
        Hue = 5,
        LinkRate = 6,
        PixelFormat = 7,
        PixelGamut = 8,
        PixelRange = 9,
        Rotation = 10,
        Saturation = 11
    }
}
