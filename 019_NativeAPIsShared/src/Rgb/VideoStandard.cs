/*
 * Analog video standards with Description text, plus short alias names.
 */
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb
{
  public enum VideoStandard
  {
    [Description("PAL-I")]
    PalI = 0x0000,
    [Description("PAL-M")]
    PalM = 0x0500,
    [Description("PAL-NC")]
    PalNc = 0x0700,
    [Description("PAL-4.43-60Hz")]
    Pal44360 = 0x0800,
    [Description("NTSC-M")]
    NtscM = 0x0001,
    [Description("NTSC-J")]
    NtscJ = 0x0101,
    [Description("NTSC-4.43-50Hz")]
    Ntsc44350 = 0x0301,
    [Description("NTSC-4.43-60Hz")]
    Ntsc44360 = 0x0401,
    [Description("SECAM-L")]
    SecamL = 0x0402,

    /// <summary>
    /// Pal and Ntsc alias PalI and NtscM, so 0x0000 and 0x0001 each have two names, while Secam has
    /// its own value, 0x0002.
    /// </summary>
    [Description("PAL")]
    Pal = PalI,
    [Description("NTSC")]
    Ntsc = NtscM,
    [Description("SECAM")]
    Secam = 0x0002,
    /// <summary>
    /// Auto is -1, outside the values of the named standards.
    /// </summary>
    Auto = -1
  }
}
