/*
 * Wraps User32 calls to enumerate a thread's windows via callback, read a window's rectangle, and
 * test visibility.
 */
using Shared.Native.Structs;
using System;

namespace Shared.Native.Services
{
    public interface IUser32Service
    {
        bool EnumThreadWindows(int dwThreadId, User32.EnumThreadDelegate lpfn, nint lParam);
        bool GetWindowRect(nint hWnd, out RECT lpRect);
        bool IsWindowVisible(nint hwnd);
    }
}
