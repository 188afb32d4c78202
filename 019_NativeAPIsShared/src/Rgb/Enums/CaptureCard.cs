/*
 * Lists the two capture card models, numbered zero and one.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum CaptureCard
  {
    Solletro103 = 0,
    Solletro133 = 1,
  }
}
