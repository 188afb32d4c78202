using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Core.Utility.Interfaces;
using Shared.Native;

namespace Core.Utility
{
    /// <summary>
    /// Passes <see cref="IUser32"/> through to the window and monitor functions of user32.dll.
    /// </summary>
    public class User32Wrapper : IUser32
    {
        private const uint GwHwndNext = 2;

        private delegate bool MonitorEnumDelegate(IntPtr monitor, IntPtr hdc, ref User32Rect rect, IntPtr data);

        public bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint)
        {
            return NativeMethods.MoveWindow(hWnd, x, y, nWidth, nHeight, bRepaint);
        }

        public bool GetWindowRect(IntPtr hWnd, ref User32Rect lpRect)
        {
            return NativeMethods.GetWindowRect(hWnd, ref lpRect);
        }

        public bool DestroyIcon(IntPtr handle)
        {
            return NativeMethods.DestroyIcon(handle);
        }

        public bool EnumThreadWindows(int dwThreadId, User32.EnumThreadDelegate lpfn, IntPtr lParam)
        {
            return NativeMethods.EnumThreadWindows(dwThreadId, lpfn, lParam);
        }

        public bool IsWindowVisible(IntPtr hWnd)
        {
            return NativeMethods.IsWindowVisible(hWnd);
        }

        public IntPtr GetTopmostWindow()
        {
            return NativeMethods.GetTopWindow(IntPtr.Zero);
        }

        public IntPtr GetNextWindow(IntPtr hWnd)
        {
            return NativeMethods.GetWindow(hWnd, GwHwndNext);
        }

        public User32.MonitorInfoEx GetMonitorInfo(IntPtr monitor)
        {
            var monitorInfo = new User32.MonitorInfoEx { CbSize = Marshal.SizeOf(typeof(User32.MonitorInfoEx)) };
            NativeMethods.GetMonitorInfo(monitor, ref monitorInfo);
            return monitorInfo;
        }

        public List<IntPtr> GetMonitorHandles()
        {
            var handles = new List<IntPtr>();
            NativeMethods.EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero, (IntPtr monitor, IntPtr hdc, ref User32Rect rect, IntPtr data) =>
            {
                handles.Add(monitor);
                return true;
            }, IntPtr.Zero);
            return handles;
        }

        public IntPtr GetForegroundWindow()
        {
            return NativeMethods.GetForegroundWindow();
        }

        public int GetWindowThreadProcessId(IntPtr windowHandle, ref int processId)
        {
            return NativeMethods.GetWindowThreadProcessId(windowHandle, ref processId);
        }

        public bool EnableWindow(IntPtr hWnd, bool isEnabled)
        {
            return NativeMethods.EnableWindow(hWnd, isEnabled);
        }

        private static class NativeMethods
        {
            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool GetWindowRect(IntPtr hWnd, ref User32Rect lpRect);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool DestroyIcon(IntPtr handle);

            [DllImport("user32.dll")]
            public static extern bool EnumThreadWindows(int dwThreadId, User32.EnumThreadDelegate lpfn, IntPtr lParam);

            [DllImport("user32.dll")]
            public static extern bool IsWindowVisible(IntPtr hWnd);

            [DllImport("user32.dll")]
            public static extern IntPtr GetTopWindow(IntPtr hWnd);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern bool GetMonitorInfo(IntPtr hMonitor, ref User32.MonitorInfoEx lpmi);

            [DllImport("user32.dll")]
            public static extern bool EnumDisplayMonitors(IntPtr hdc, IntPtr lprcClip, MonitorEnumDelegate lpfnEnum, IntPtr dwData);

            [DllImport("user32.dll")]
            public static extern IntPtr GetForegroundWindow();

            [DllImport("user32.dll", SetLastError = true)]
            public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);

            [DllImport("user32.dll")]
            public static extern bool EnableWindow(IntPtr hWnd, bool bEnable);
        }
    }
}
