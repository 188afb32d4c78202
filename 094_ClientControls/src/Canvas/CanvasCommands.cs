namespace Client.Controls.Canvas
{
  using System.Windows.Input;

  /// <summary>
  /// Command collection for the WallPage.
  /// </summary>
  public static class CanvasCommands
  {
    /// <summary>
    /// Command to maximise the window.
    /// </summary>
    public static readonly RoutedUICommand MaximizeWindow = new RoutedUICommand("MaximizeWindow", "MaximizeWindow", typeof(CanvasCommands), null);

    /// <summary>
    /// Command to restore the window.
    /// </summary>
    public static readonly RoutedUICommand RestoreWindow = new RoutedUICommand("RestoreWindow", "RestoreWindow", typeof(CanvasCommands), null);

    /// <summary>
    /// Command to close the window.
    /// </summary>
    public static readonly RoutedUICommand CloseWindow = new RoutedUICommand("CloseWindow", "CloseWindow", typeof(CanvasCommands), null);

    /// <summary>
    /// Command to bring the window to front.
    /// </summary>
    public static readonly RoutedUICommand BringToFront = new RoutedUICommand("BringToFront", "BringToFront", typeof(CanvasCommands), null);

    /// <summary>
    /// Command to send the window to back.
    /// </summary>
    public static readonly RoutedUICommand SendToBack = new RoutedUICommand("SendToBack", "SendToBack", typeof(CanvasCommands), null);

    /// <summary>
    /// Command to open the remote connection tab.
    /// </summary>
    public static readonly RoutedUICommand OpenRemoteConnectionTab = new RoutedUICommand("OpenRemoteConnectionTab", "OpenRemoteConnectionTab", typeof(CanvasCommands), null);
  }
}
