/*
 * Names GPU brands starting at 1, so a default zero matches no member.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum GraphicsHardware
  {
    AmdGpu = 1,
    NVideoGpu = 2,
  }
}
