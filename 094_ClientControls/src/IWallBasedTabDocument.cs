namespace Client.Controls
{
  using Client.WallController;

  /// <summary>
  /// Interface for the ITabDocuments that are wall based Tab Documents e.g. for templates.
  /// </summary>
  public interface IWallBasedTabDocument : ITabDocument
  {
    /// <summary>
    /// Gets the hosting wall.
    /// </summary>
    IWall Wall { get; }
  }
}
