/*
 * SDI input types with Description text.
 */
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum SdiInputFlags
  {
    [Description("SDI_TYPE_SD")] 
    Sdi_type_sd = 0,
    /// <summary>
    /// Members after the first have no explicit value, so they count up from zero: Sdi_type_hd is 1
    /// and Sdi_type_3gb_sterio is 6.
    /// </summary>
    [Description("SDI_TYPE_HD")] 
    Sdi_type_hd,
    [Description("SDI_TYPE_HD_DL")] 
    Sdi_type_hd_dl,
    [Description("SDI_TYPE_3GA")] 
    Sdi_type_3ga,
    [Description("SDI_TYPE_3GB")] 
    Sdi_type_3gb,
    [Description("SDI_TYPE_3GB_DS")] 
    Sdi_type_3gb_ds,
    [Description("SDI_TYPE_3GB_STEREO")] 
    Sdi_type_3gb_sterio,
  }
}
