namespace NativeAPIs.Shared.Rgb.Enums
{
  // This mirrors RGB's capture requirements, so do not add / amend / change the values in the enum
  public enum CaptureState
  {
    Capturing = 0,
    NoSignal = 1,
    InvalidSignal = 2,
    Paused = 3,
    Error = 4,
    Normal = Capturing
  }
}
