/*
 * Moves a WPF window to the bottom or top of the Z order with Win32 SetWindowPos, keeping its size
 * and position; null windows are ignored.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
namespace Core.Utility.Display
{
	public static class WindowZIndex
	{
		private const int SWP_NOSIZE = 0x0001;
		private const int SWP_NOMOVE = 0x0002;
		private const int SWP_NOACTIVATE = 0x0010;
		private static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);
		public static void SendToBack(Window window)
		{
			if (window == null)
			{
				return;
			}
			var hWnd = new WindowInteropHelper(window).Handle;
			// HWND_BOTTOM with SWP_NOACTIVATE sinks the window without activating it; x, y, cx and
			// cy are ignored because of NOMOVE and NOSIZE.
			SetWindowPos(hWnd, HWND_BOTTOM, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE);
		}
		private static readonly IntPtr HWND_TOP = new IntPtr(0);
		public static void BringToFront(Window window)
		{
			if (window == null)
			{
				return;
			}
			var hWnd = new WindowInteropHelper(window).Handle;
			// Without SWP_NOACTIVATE here, raising the window may also activate it.
			SetWindowPos(hWnd, HWND_TOP, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE);
		}
	}
}
