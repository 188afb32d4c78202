/*
 * Stream operation codes: copy, wait and end, with values 0 to 2.
 */
namespace NativeAPIs.Shared.Rgb.Structs
{
  // http://developer.download.nvidia.com/assets/cuda/files/cuStreamWriteValue.png
  public enum NvidiaOperation
  {
    GpuCopy = 0x0,
    GpuWait = 0x1,
    GpuEnd = 0x2,
  }
}
