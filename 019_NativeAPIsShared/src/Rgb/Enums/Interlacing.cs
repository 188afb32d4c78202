/*
 * Lists the five deinterlacing modes, numbered zero to four.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum Interlacing
  {
    Weave = 0,
    Bob = 1,
    Field0 = 2,
    Field1 = 3,
    AdaptiveDeinterlacing = 4
  }
}
