/*
 * Signal kinds with display Description text, plus alias names for several of the values.
 */
using System;
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  [Flags]
  public enum SignalType
  {
    [Description("No Signal")] NoSignal = 0,
    [Description("VGA")] Vga = 1,
    [Description("DVI")] Dvi = 2,
    Component = 3,
    Composite = 4,
    [Description("S-Video")] Svideo = 5,
    [Description("Out of Range")] OutOfRange = 6,
    [Description("SDI")] Sdi = 7,
    [Description("Dual-link DVI")] DlDvi = 8,
    [Description("DisplayPort")] Displayport = 9,
    /// <summary>
    /// DisplayPort, DviSingleLink, DviDualLink and Analogue are alias names that share the values
    /// of existing members.
    /// </summary>
    DisplayPort = Displayport,
    DviSingleLink = Dvi,
    DviDualLink = DlDvi,
    /// <summary>
    /// InvalidSignal and NoSyncSignal both alias OutOfRange at value 6, so the three cannot be told
    /// apart.
    /// </summary>
    InvalidSignal = OutOfRange,
    NoSyncSignal = OutOfRange,
    Analogue = Vga
  }
}
