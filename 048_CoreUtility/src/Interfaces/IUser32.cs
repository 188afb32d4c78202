/*
 * Wraps Win32 window and monitor calls: moving a window and reading its rectangle, enumerating a
 * thread's windows, checking visibility, finding the topmost, next and foreground windows, listing
 * monitor handles and their info, finding a window's process id, and enabling or disabling
 * windows. All handles are IntPtr values.
 */
using System;
using System.Collections.Generic;
using Shared.Native;

namespace Core.Utility.Interfaces
{
    public interface IUser32
    {
        bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);
        /// <summary>
        /// lpRect is passed by ref, so the caller supplies a User32Rect for the call to fill in;
        /// the bool reports the outcome.
        /// </summary>
        bool GetWindowRect(IntPtr hWnd, ref User32Rect lpRect);
        bool DestroyIcon(IntPtr handle);
        bool EnumThreadWindows(int dwThreadId, User32.EnumThreadDelegate lpfn, IntPtr lParam);
        bool IsWindowVisible(IntPtr hWnd);
        IntPtr GetTopmostWindow();
        IntPtr GetNextWindow(IntPtr hWnd);
        User32.MonitorInfoEx GetMonitorInfo(IntPtr monitor);
        List<IntPtr> GetMonitorHandles();
        IntPtr GetForegroundWindow();
        /// <summary>
        /// Gives two outputs: an int return value, and processId written through the ref parameter.
        /// </summary>
        int GetWindowThreadProcessId(IntPtr windowHandle, ref int processId);
        bool EnableWindow(IntPtr hWnd, bool isEnabled);
    }
}
