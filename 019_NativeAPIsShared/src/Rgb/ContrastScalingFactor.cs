namespace NativeAPIs.Shared.Rgb
{
  public class ContrastScalingFactor
  {
    public int Red { get; set; }
    public int Green { get; set; }
    public int Blue { get; set; }
  }
}
