/*
 * Interop struct with LOGFONT-style font fields in sequential order, for passing a font
 * description to native code.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.Shared.Rgb.Structs
{
  [StructLayout(LayoutKind.Sequential, Pack = 8)]
  public struct LogFont
  {
    public int Height;
    public int Width;
    public int Escapement;
    public int Orientation;
    public int Weight;
    public byte Italic;
    public byte Underline;
    public byte StrikeOut;
    public byte CharacterSet;
    public byte OutputPrecision;
    public byte ClipPrecision;
    public byte Quality;
    public byte PitchAndFamily;
    /// <summary>
    /// FaceName is marshalled as a fixed 32-character inline buffer, so longer names are truncated
    /// to leave room for the terminator.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] 
    public string FaceName;
  }
}
