/*
 * Queries the capture size and signal type of an input given by number.
 */
using NativeAPIs.Shared.Rgb.Enums;
using System.Drawing;

namespace NativeAPIs.Shared.Rgb.Interfaces
{
  public interface IRgbInputSignalQuery
  {
    Size CaptureSize(int input);
    SignalType GetSignalTypeForRgbInput(int rgbInput);
  }
}
