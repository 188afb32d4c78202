/*
 * HDCP state for an input: whether it is supported and protected, plus a settable state flag.
 */
namespace NativeAPIs.Shared.Rgb.Interfaces
{
  public interface IRgbHdcpInputProperties
  {
    bool IsHdcpSupported { get; }
    bool IsHdcpProtected { get; }
    bool HdcpProtectionState { get; set; }
  }
}
