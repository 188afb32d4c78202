/*
 * WPF HwndHost that hosts a native "static" child window sized from the constructor, reports its
 * handle through HandleAvailable once created, and destroys it with DestroyWindow. When the enable
 * flag is set, Dispose also frees a GC handle held by HwndHost's internal subclass object and
 * calls WPF's internal UnhookHwndSubclass by reflection before the normal dispose. The reflection
 * lookups are shared by all instances and done once, under a static lock, by the first constructor
 * call.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Diagnostics.Logging;
using Shared.Native;
using Shared.Native.Enums;

namespace Server.Provider.Utility
{
    public class Win32Container : System.Windows.Interop.HwndHost
    {
        /// <summary>
        /// Lock object guarding the one-time reflection setup across all instances.
        /// </summary>
        private static readonly object HwndHostFixInit = new object();
        private static FieldInfo hwndSubclassField;
        private static MethodInfo unhookHwndSubclassMethod;
        private static FieldInfo hwndSubClassGcHandleField;
        private static bool hwndHostFixInitialised;
        private readonly int hostHeight;
        private readonly int hostWidth;
        private readonly bool enableHwndHostFix;

        public Win32Container(double height, double width, bool enableHwndHostFix)
        {
            // A NaN size, as for an unset WPF dimension, falls back to 960 by 540; other values
            // are truncated, so 959.7 becomes 959.
            hostHeight = double.IsNaN(height) ? 540 : (int)height;
            hostWidth = double.IsNaN(width) ? 960 : (int)width;
            this.enableHwndHostFix = enableHwndHostFix;

            // The lookups run on first construction even when this instance's enable flag is off.
            lock (HwndHostFixInit)
            {
                if (!hwndHostFixInitialised)
                {
                    InitialiseHwndHostFix();
                    hwndHostFixInitialised = true;
                }
            }
        }

        public IntPtr HwndHost { get; private set; }

        public Action<IntPtr> HandleAvailable { get; set; }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            HwndHost = IntPtr.Zero;

            // Creates a transparent, visible child of the WPF-supplied parent that clips its own
            // children, placed at the origin with control id 2.
            HwndHost = User32.CreateWindowEx(WsExtendedConstants.WS_EX_TRANSPARENT, "static", null,
                WsConstants.WS_CHILD | WsConstants.WS_VISIBLE | WsConstants.WS_CLIPCHILDREN, 0, 0,
                hostWidth, hostHeight, hwndParent.Handle, new IntPtr(2),
                IntPtr.Zero,
                0);

            // check Control handle is available, and fire registered delegate if set.
            this.HandleAvailable?.Invoke(HwndHost);

            // HwndHost keeps this HandleRef and later passes it to DestroyWindowCore.
            return new HandleRef(this, HwndHost);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            User32.DestroyWindow(hwnd.Handle);
        }

        protected override void Dispose(bool disposing)
        {
            if (this.enableHwndHostFix)
            {
                try
                {
                    // Failures here are logged and swallowed, with a debugger break when one is
                    // attached, so base.Dispose still runs.
                    this.ForceHwndSubclassUnhook();
                }
                catch(Exception e)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }

                    NativeDiagnostics.Exception(e, nameof(Dispose));

                    NativeDiagnostics.Log("Unexpected error occurred in ForceHwndSubclassUnhook()");
                }
            }

            base.Dispose(disposing);
        }

        private static void InitialiseHwndHostFix()
        {
            hwndSubclassField = typeof(System.Windows.Interop.HwndHost).GetField(
                "_hwndSubclass",
                BindingFlags.NonPublic | BindingFlags.Instance);

            hwndSubClassGcHandleField = hwndSubclassField.FieldType.GetField(
                "_gcHandle",
                BindingFlags.NonPublic | BindingFlags.Instance);

            unhookHwndSubclassMethod = typeof(System.Windows.DependencyObject).Assembly.GetType(
                "MS.Win32.ManagedWndProcTracker").GetMethod(
                    "UnhookHwndSubclass",
                    BindingFlags.Static | BindingFlags.NonPublic);
        }

        private void ForceHwndSubclassUnhook()
        {
            var view = hwndSubclassField.GetValue(this);
            // No subclass object means there is nothing to free or unhook.
            if (view == null)
            {
                return;
            }

            var hGcHandle = (GCHandle)hwndSubClassGcHandleField.GetValue(view);
            // The handle is freed only when allocated, after which the static unhook method is
            // invoked with the subclass object as its single argument.
            if (hGcHandle.IsAllocated)
            {
                hGcHandle.Free();
            }

            unhookHwndSubclassMethod.Invoke(null, new[] { view });
        }
    }
}
