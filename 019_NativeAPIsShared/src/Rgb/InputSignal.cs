using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb
{
  public class InputSignal
  {
    public SignalType Type { get; set; }
    public int CaptureWidth { get; set; }
    public int CaptureHeight { get; set; }
    public int RefreshRate { get; set; }

    public override bool Equals(object obj)
    {
      return obj is InputSignal other && Type == other.Type && CaptureWidth == other.CaptureWidth
             && CaptureHeight == other.CaptureHeight && RefreshRate == other.RefreshRate;
    }

    public override int GetHashCode()
    {
      unchecked
      {
        return (((((int)Type * 397) ^ CaptureWidth) * 397 ^ CaptureHeight) * 397) ^ RefreshRate;
      }
    }
  }
}
