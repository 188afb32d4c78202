/*
 * Identifies capture device models by number; the numbers are not contiguous.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum RgbDeviceType
  {
    Solletro133 = 133,
    Dgcd139 = 139,
    Solletro144 = 144,
    Solletro150 = 150,
    Solletro151 = 151,
    /// <summary>
    /// Each S member equals 1000 plus a number used by another member, e.g. Solletro150S is 1150
    /// against Solletro150 at 150, so the two never collide.
    /// </summary>
    Solletro139S = 1139,
    Solletro150S = 1150,
    Solletro151S = 1151,
    Solletro153 = 153,
    Solletro154 = 154,
    Solletro159 = 159,
    Solletro161 = 161,
    Solletro165 = 165,
    Solletro167 = 167,
    Solletro168 = 168,
    Solletro179 = 179,
    Solletro182 = 182,
    Solletro184 = 184,
    Solletro186 = 186,
    Solletro199 = 199,
    Solletro200 = 200,
    Solletro201 = 201,
    Solletro204 = 204,
    Solletro205 = 205,
    Solletro211 = 211,
  }
}
