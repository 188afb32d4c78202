/*
 * User-facing sync mode choices with Description text; Auto is -1 and no member has the value
 * 0x0002.
 */
using System.ComponentModel;
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum SqxSyncModeUserFacing
  {
    [Description("Disabled")]
    Disabled = 0x0000,
    [Description("Enabled")]
    Enabled = 0x0001,
    [Description("LowLatency")]
    LowLatency = 0x0003,
    [Description("Automatic")]
    Auto = -1
  }
}
