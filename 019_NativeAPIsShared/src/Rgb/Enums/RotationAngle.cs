/*
 * Encodes rotation in 90-degree steps as 0 to 3; Description holds the degrees, e.g. 0x0002 is
 * 180.
 */
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum RotationAngle
  {
    [Description("0")]
    RotationAngle0 = 0x0000,
    [Description("90")]
    RotationAngle90 = 0x0001,
    [Description("180")]
    RotationAngle180 = 0x0002,
    [Description("270")]
    RotationAngle270 = 0x0003
  }
}
