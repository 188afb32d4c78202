namespace Client.Controls
{
  using System;

  /// <summary>
  /// Interface for ITabDocuments
  /// </summary>
  public interface ITabDocument
  {
    /// <summary>
    /// The title of the tab document
    /// </summary>
    string Title { get; }

    /// <summary>
    /// True when the tab can be closed from the TabDocumentManager
    /// </summary>
    bool CanBeClosed { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is connection tab
    /// </summary>
    bool IsConnectionTab { get; }

    /// <summary>
    /// set this action to instruct the tabitem to close itself.
    /// </summary>
    Action CloseOwnTab { set; }

    /// <summary>
    /// Called when the tab has been closed
    /// </summary>
    void OnTabClosedByUser();
  }
}
