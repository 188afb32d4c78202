/*
 * Enumerates colour spaces with fixed integer values and Description attributes that give display
 * text.
 */
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  // These underlying integer values mirror RGB's documentation so don't change them!
  public enum ColourSpace
  {
    [Description("RGB 709 FULL")] 
    Rgb709Full = 0x0000,
    [Description("YUV 709 FULL")] 
    Yuv709Full = 0x0001,
    [Description("YUV 601 FULL")] 
    Yuv601Full = 0x0002,
    [Description("YUV 709 STUDIO")] 
    Yuv709Studio = 0x0003,
    [Description("YUV 601 STUDIO")] 
    Yuv601Studio = 0x0004,
    /// <summary>
    /// Auto sits at 0x0005, between the YUV and RGB studio entries, so members are not grouped by
    /// value.
    /// </summary>
    [Description("Automatic")]
    Auto = 0x0005,
    [Description("RGB 709 STUDIO")] 
    Rgb709Studio = 0x0006,
    [Description("YUV 2020 FULL")] 
    Yuv2020Full = 0x0007,
    [Description("YUV 2020 STUDIO")] 
    Yuv2020Studio = 0x0008,
    [Description("RGB 601 FULL")]
    Rgb601Full = 0x0009,
    [Description("RGB 601 STUDIO")]
    Rgb601Studio = 0x000a,
    [Description("RGB 2020 FULL")]
    Rgb2020Full = 0x000b,
    [Description("RGB 2020 STUDIO")]
    Rgb2020Studio = 0x000c,
    /// <summary>
    /// Custom and Undefined are negative, so they cannot collide with the 0x0000 to 0x000c range,
    /// and they carry no Description.
    /// </summary>
    Custom = -1,
    Undefined = -2,
  }
}
