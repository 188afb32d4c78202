/*
 * Signal detection mode: automatic at zero, or forced analog or DVI.
 */
namespace NativeAPIs.Shared.Rgb
{
  public enum SignalDetect
  {
    RgbSignaldetectAutomatic = 0,
    RgbSignalDetectAnalog = 1,
    RgbSignalDetectDvi = 2,
  }
}
