/*
 * The single DisplayPort input flag is at zero and has Description text.
 */
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum DisplayPortInputFlags
  {
    [Description("DISPLAYPORT_TYPE_STEREO_FS")]
    DispalyPort_type_sterio_fs = 0,
  }
}
