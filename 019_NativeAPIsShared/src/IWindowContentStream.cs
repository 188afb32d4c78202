/*
 * Describes a window-backed content stream that raises property-change notifications, is
 * disposable, and exposes its source and cropped resolution.
 */
using System.ComponentModel;
using System;
using System.Drawing;

namespace NativeAPIs.Shared
{
    public interface IWindowContentStream : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The callback receives the stream itself, so one handler can serve several streams.
        /// </summary>
        Action<IWindowContentStream> SourceSizeAvailable { get; set; }
        bool IsAspectRatioLocked { get; set; }
        IntPtr WindowHandle { get; set; }
        bool SourceSizeAvailableEventHasTriggered { get; }
        bool IsSourceHandleValid { get; }
        bool IsCroppingSupported { get; }
        Size GetResolution();
        Size GetCroppedResolution();
    }
}
