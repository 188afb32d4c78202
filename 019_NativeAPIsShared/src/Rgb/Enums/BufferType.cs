/*
 * Lists the buffer kinds a capture can use, numbered from zero.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum BufferType
  {
    Mapped = 0,
    DirectGma = 1,
    GpuDirect = 2,
  }
}
