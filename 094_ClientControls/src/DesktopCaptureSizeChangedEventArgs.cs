/*
 * Carries the new desktop capture size in an event argument whose value is fixed at construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Client.Domain.Models;
using Diagnostics.Logging;

namespace Client.Controls
{
    public class DesktopCaptureSizeChangedEventArgs : EventArgs
    {
        public DesktopCaptureSizeChangedEventArgs(NordeviaSize desktopCaptureSize)
        {
            DesktopCaptureSize = desktopCaptureSize;
        }

        public NordeviaSize DesktopCaptureSize { get; }
    }
}
