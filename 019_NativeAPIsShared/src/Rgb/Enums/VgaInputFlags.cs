/*
 * VGA input wiring types; members after the first count up from zero, so Vga_type_Sog_soy is 2.
 */
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum VgaInputFlags
  {
    [Description("VGA_TYPE_5WIRE")] 
    Vga_type_5_wire = 0,
    [Description("VGA_TYPE_4WIRE")] 
    Vga_type_4_wire,
    [Description("VGA_TYPE_SOG_SOY")] 
    Vga_type_Sog_soy,
  }
}
