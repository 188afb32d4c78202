namespace NativeAPIs.RgbManaged.Capture.Enums;

using System;

/// <summary>
/// Native event handlers.
/// </summary>
[Flags]
public enum NativeEventHandlers
{
    /// <summary>
    /// Nothing.
    /// </summary>
    None = -1,

    /// <summary>
    /// No signal.
    /// </summary>
    NoSignal = 0,

    /// <summary>
    /// Value changed.
    /// </summary>
    ValueChanged = 1,

    /// <summary>
    /// Invalid signal.
    /// </summary>
    InvalidSignal = 2,

    /// <summary>
    /// Draw no signal.
    /// </summary>
    DrawNoSignal = 3,

    /// <summary>
    /// Drawn invalid signal.
    /// </summary>
    DrawnInvalidSignal = 4,

    /// <summary>
    /// Frame capture.
    /// </summary>
    FrameCapture = 5,

    /// <summary>
    /// Error triggered.
    /// </summary>
    Error = 6,

    /// <summary>
    /// New display mode detected.
    /// </summary>
    ModeChange = 7,
}
