/*
 * Describes the attached monitors by asking the injected IUser32 for monitor handles and turning
 * each handle's monitor info into a PhysicalScreenModel with bounds, work area, primary flag and
 * device name. Every property re-queries all monitors on each access, at the cost of one
 * GetMonitorInfo call per monitor. Smallest and largest are chosen by pixel area, and IsOnScreen
 * tests a point against each monitor's full bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Core.Utility.Interfaces;
using Core.Utility.Models;

namespace Core.Utility.Services
{
    public class WindowsScreenService : IWindowsScreenService
    {
        /// <summary>
        /// The MONITORINFOF_PRIMARY bit of the monitor info flags, set only for the primary
        /// monitor.
        /// </summary>
        private const int MonitorinfofPrimary = 1;

        private readonly IUser32 user32;

        public WindowsScreenService(IUser32 user32)
        {
            this.user32 = user32;
        }

        public List<PhysicalScreenModel> AllScreens
        {
            get
            {
                var screens = new List<PhysicalScreenModel>();

                this.user32.GetMonitorHandles()
                    .ForEach(x => screens.Add(GetScreen(x)));

                return screens;
            }
        }

        /// <summary>
        /// OrderBy is stable, so monitors with equal area keep their enumeration order; with no
        /// monitors the result is null.
        /// </summary>
        public PhysicalScreenModel SmallestScreen => this.AllScreens.OrderBy(x => x.Bounds.Width * x.Bounds.Height).FirstOrDefault();

        public PhysicalScreenModel LargestScreen => this.AllScreens.OrderByDescending(x => x.Bounds.Width * x.Bounds.Height).FirstOrDefault();

        /// <summary>
        /// Null if no monitor reports the primary flag.
        /// </summary>
        public PhysicalScreenModel PrimaryScreen => this.AllScreens.FirstOrDefault(x => x.IsPrimary);

        /// <summary>
        /// Any location within screen bounds returns true instead of only checking corners.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public bool IsOnScreen(double x, double y)
        {
            // Both edges are inclusive: for bounds (0, 0, 1920, 1080), the point (1920, 1080)
            // still counts as on screen.
            return this.AllScreens.Any(s => x >= s.Bounds.Left && x <= s.Bounds.Right && y >= s.Bounds.Top && y <= s.Bounds.Bottom);
        }

        private PhysicalScreenModel GetScreen(IntPtr monitorHandle)
        {
            var monitorInfoEx = this.user32.GetMonitorInfo(monitorHandle);

            // Win32 rectangles give right and bottom edges while Rect needs width and height; for
            // example, Left 1920 and Right 3840 give a width of 1920.
            var monWidth = monitorInfoEx.RcMonitor.Right - monitorInfoEx.RcMonitor.Left;
            var monHeight = monitorInfoEx.RcMonitor.Bottom - monitorInfoEx.RcMonitor.Top;

            var monRect = new Rect(monitorInfoEx.RcMonitor.Left, monitorInfoEx.RcMonitor.Top, monWidth, monHeight);

            var workWidth = monitorInfoEx.RcWork.Right - monitorInfoEx.RcWork.Left;
            var workHeight = monitorInfoEx.RcWork.Bottom - monitorInfoEx.RcWork.Top;

            var workRect = new Rect(monitorInfoEx.RcWork.Left, monitorInfoEx.RcWork.Top, workWidth, workHeight);

            bool isPrimary = (monitorInfoEx.DwFlags & MonitorinfofPrimary) != 0;

            // SzDevice is a fixed-size character buffer, so the NUL padding after the device name
            // is trimmed.
            return new PhysicalScreenModel(new string(monitorInfoEx.SzDevice).TrimEnd('\0'), monRect, workRect, isPrimary);
        }
    }
}
