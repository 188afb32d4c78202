/*
 * An on-screen display attached to a window handle, with text updates and explicit disposal.
 */
using System;

namespace NativeAPIs.Shared.Vfx.Interfaces
{
  public interface IOsd
  {
    void AttachToWindow(IntPtr handleToWindow);
    void UpdateText(string newText);
    void Update();
    void Dispose();
  }
}
