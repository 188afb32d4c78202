/*
 * Nudges the WPF Window that contains an element by resizing it one pixel smaller and then back to
 * its original size through SetWindowPos. It must run on the WPF UI thread, checked through the UI
 * thread service, and finds the window by walking the visual tree up from the given element.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Interfaces;
using Shared.Native;
using Shared.Native.Enums;
using VisualTreeHelper = Core.Windows.Utility.VisualTreeHelper;

namespace Server.Provider.Utility.Services
{
    public class WindowJiggleService : Interfaces.IWindowJiggleService
    {
        private readonly IUser32 user32;
        private readonly IWpfUiThreadService wpfUiThreadService;

        public WindowJiggleService(IUser32 user32, IWpfUiThreadService wpfUiThreadService)
        {
            this.user32 = user32;
            this.wpfUiThreadService = wpfUiThreadService;
        }
        
        public void PerformJiggle(DependencyObject target)
        {
            // The thread check comes before the null check, so a call off the UI thread throws
            // even for a null target.
            if (!this.wpfUiThreadService.IsCallerOnUiThread())
            {
                throw new Exception("PerformJiggle not invoked on UI thread.");
            }

            ValueGuard.ThrowIfNull(target, nameof(target));

            var rect = new User32Rect();

            IntPtr hwnd = WindowJiggleService.GetParentWindowHandle(target);

            // When the window rectangle can't be read, the method returns without resizing
            // anything.
            if (!this.user32.GetWindowRect(hwnd, ref rect))
            {
                return;
            }

            // Asynchronous positioning without activation or z-order change avoids stealing focus
            // or reordering windows; for a rect from 0,0 to 1920,1080 the window goes to 1919 by
            // 1079 and then back to 1920 by 1080.
            SetWindowPosFlags flags = SetWindowPosFlags.SWP_NOZORDER | SetWindowPosFlags.SWP_NOZORDER | SetWindowPosFlags.SWP_ASYNCWINDOWPOS | SetWindowPosFlags.SWP_NOACTIVATE | SetWindowPosFlags.SWP_NOZORDER | SetWindowPosFlags.SWP_NOSENDCHANGING | SetWindowPosFlags.SWP_NOREPOSITION | SetWindowPosFlags.SWP_FRAMECHANGED | SetWindowPosFlags.SWP_STATECHANGED;

            // Slightly smaller first.
            User32.SetWindowPos(hwnd, IntPtr.Zero, rect.Left, rect.Top, rect.Right - rect.Left - 1, rect.Bottom - rect.Top - 1, flags);

            // Followed by orginal size.
            User32.SetWindowPos(hwnd, IntPtr.Zero, rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top, flags);
        }

        private static IntPtr GetParentWindowHandle(DependencyObject target)
        {
            Window parentWindow = VisualTreeHelper.FindParent<Window>(target, string.Empty);

            // Returns IntPtr.Zero when the element has no parent Window in its visual tree.
            return parentWindow == null ? IntPtr.Zero : new WindowInteropHelper(parentWindow).Handle;
        }
    }
}
