using System.Drawing;

namespace NativeAPIs.Shared.Rgb
{
  public class ColourBalance
  {
    public Color Brightness { get; set; }
    public ContrastScalingFactor Contrast { get; set; }
  }
}
