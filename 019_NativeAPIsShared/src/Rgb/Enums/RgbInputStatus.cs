/*
 * Input status: zero means no error, and other values give the reason.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum RgbInputStatus
  {
    NoError = 0,
    Invalid = 1,
    Unavailable = 2,
  }
}
