/*
 * Keeps a set of native window handles and repaints each of them on a background thread at a fixed
 * interval. The thread starts in the constructor and loops for the life of the process;
 * AddWindowHandle and RemoveWindowHandle share the list with it under a lock on the list itself.
 */
using System;
using System.Collections.Generic;
using Shared.Native;
using Thread = System.Threading.Thread;

namespace Server.Provider.Utility.Services
{
    public class WindowRedrawService : IWindowRedrawService
    {
        // uFlags used for RedrawWindow API
        private const int RDW_INVALIDATE = 0x0001;
        private const int RDW_UPDATENOW = 0x100;
        private const int RDW_NOCHILDREN = 0x40;

        private readonly Helpers.IWindowRedrawTimingHelper redrawTimingHelper;
        private readonly Thread redrawThread;

        /// <summary>
        /// Holds each handle once, since AddWindowHandle skips duplicates.
        /// </summary>
        private readonly List<IntPtr> windowHandles = new List<IntPtr>();
        
        public WindowRedrawService(Helpers.IWindowRedrawTimingHelper redrawTimingHelper)
        {
            this.redrawTimingHelper = redrawTimingHelper;

            // Marked as background so this endless thread doesn't keep the process alive at
            // shutdown.
            redrawThread = new Thread(RedrawLoop) { Name = "ProviderHwndControl Redraw Thread", IsBackground = true };
            redrawThread.Start();
        }
        
        public void AddWindowHandle(IntPtr windowHandle)
        {
            lock (this.windowHandles)
            {
                if (!this.windowHandles.Contains(windowHandle))
                {
                    this.windowHandles.Add(windowHandle);
                }
            }
        }

        public void RemoveWindowHandle(IntPtr windowHandle)
        {
            lock (this.windowHandles)
            {
                this.windowHandles.Remove(windowHandle);
            }
        }

        private void RedrawLoop()
        {
            // Read once, so the interval stays fixed for the thread's whole life.
            var interval = this.redrawTimingHelper.GetRedrawIntervalInMilliSeconds();

            while (true)
            {
                // The lock is held across the whole pass, so adding or removing a handle waits
                // until every window has been redrawn.
                lock (this.windowHandles)
                {
                    foreach (var windowHandle in this.windowHandles)
                    {
                        // Invalidates the whole window and paints it immediately, without
                        // redrawing child windows.
                        User32.RedrawWindow(windowHandle, IntPtr.Zero, IntPtr.Zero, (uint)(RDW_INVALIDATE | RDW_UPDATENOW | RDW_NOCHILDREN));
                    }
                }

                Thread.Sleep(interval);
            }
        }
    }
}
