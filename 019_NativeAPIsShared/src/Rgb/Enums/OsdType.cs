/*
 * Selects how an on-screen display is drawn, or disables it at zero.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum OsdType
  {
    Disabled = 0,
    Text = 1,
    OwnerDrawn = 2,
    Bitmap = 3
  }
}
