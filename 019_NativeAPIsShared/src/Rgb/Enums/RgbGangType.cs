using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  /// <summary>
  /// Lists ganging layouts with Description text; the values do not follow declaration order.
  /// </summary>
  public enum RgbGangType
  {
    [Description("Disabled")]
    Disabled = 0,
    [Description("2x1")]
    Type2X1 = 0x0004,
    [Description("1x2")]
    Type1X2 = 0x0005,
    [Description("3x1")]
    Type3X1 = 0x0006,
    [Description("1x3")]
    Type1X3 = 0x0007,
    [Description("4x1")]
    Type4X1 = 0x0002,
    [Description("1x4")]
    Type1X4 = 0x0003,
    [Description("2x2")]
    Type2X2 = 0x0001,
    /// <summary>
    /// The Gang names are aliases of the Type members, so parsing either yields the same value,
    /// e.g. Gang2Vertically equals Type1X2, which is 0x0005.
    /// </summary>
    Gang2Vertically = Type1X2,
    Gang2Horizontally = Type2X1,
    Gang4VerticallyThenHorizontally = Type1X3,
    Gang4HorizontallyThenVertically = Type3X1,
    Gang16VerticallyThenHorizontally = Type1X4,
    Gang16HorizontallyThenVertically = Type4X1,
    Gang16Horizontally = Type2X2
  }
}
