namespace NativeAPIs.Shared.WCHelper
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Calls into the unmanaged WallControl helper library (WCHelper.dll).
  /// </summary>
  public static class NativeWcHelperWrapper
  {
    private const string DllLocation = "WCHelper.dll";

    /// <summary>
    /// Lets the given process take the foreground from the window that holds it.
    /// </summary>
    /// <param name="foregroundWindowHandle">The window that holds the foreground.</param>
    /// <param name="processId">The process that may take the foreground.</param>
    /// <returns>0 on success, else a <see cref="WCHelperErrorCode"/> or Win32 error.</returns>
    [DllImport(DllLocation, CallingConvention = CallingConvention.Cdecl)]
    public static extern uint WCAllowSetForegroundWindow(IntPtr foregroundWindowHandle, int processId);
  }
}
