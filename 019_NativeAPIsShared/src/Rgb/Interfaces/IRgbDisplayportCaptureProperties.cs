/*
 * Adds a settable DisplayPort link rate to the common capture properties.
 */
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb.Interfaces
{
  public interface IRgbDisplayPortCaptureProperties : IRgbCommonCaptureProperties
  {
    LinkRate LinkRate { get; set; }
  }
}
