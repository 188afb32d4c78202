/*
 * Code-behind for the walls grid: it narrows row copies to the current cell and opens
 * storage-directory links.
 */
namespace DesktopServer.ServerOverview.Views {

  using System.Diagnostics;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Documents;

  /// <summary>
  /// Interaction logic for WallsListView.xaml
  /// </summary>
  public partial class WallsListView : UserControl {

    public WallsListView() {
      this.InitializeComponent();
    }

    private void WallsGrid_OnCopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e) {
      var column = this.WallsGrid.CurrentCell.Column;
      // If there is no current column, or it is not among the copied cells, the index is -1 and
      // the full row is copied.
      var index = column == null ? -1 : e.ClipboardRowContent.FindIndex(c => c.Column == column);
      if (index < 0) {
        return;
      }

      var cell = e.ClipboardRowContent[index];

      // Only the current cell's content is left, so copying a row yields that single value.
      e.ClipboardRowContent.Clear();
      e.ClipboardRowContent.Add(cell);
    }

    private void WallStorageDirectoryHyperlinkOnClick(object sender, RoutedEventArgs e) {
      var link = (Hyperlink)e.OriginalSource;
      // Passes the link's absolute URI to the shell, which opens it with the default handler for
      // its scheme.
      Process.Start(link.NavigateUri.AbsoluteUri);
    }

  }

}
