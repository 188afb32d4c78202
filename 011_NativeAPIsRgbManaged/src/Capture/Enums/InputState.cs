namespace NativeAPIs.RgbManaged.Capture.Enums;

/// <summary>
/// Input state.
/// </summary>
public enum InputState
{
    /// <summary>
    /// Default value.
    /// </summary>
    Open,

    /// <summary>
    /// Input is closed.
    /// </summary>
    Closed,
}
