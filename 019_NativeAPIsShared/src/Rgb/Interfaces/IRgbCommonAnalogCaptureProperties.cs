/*
 * Adds horizontal and vertical position to the common capture properties for analog inputs.
 */
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb.Interfaces
{

  public interface IRgbCommonAnalogCaptureProperties : IRgbCommonCaptureProperties
  {    
    int HorizontalPosition { get; set; }
    int VerticalPosition { get; set; }
  }
}
