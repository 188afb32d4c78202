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
      var cell = e.ClipboardRowContent[this.WallsGrid.CurrentCell.Column.DisplayIndex];

      e.ClipboardRowContent.Clear();
      e.ClipboardRowContent.Add(cell);
    }

    private void WallStorageDirectoryHyperlinkOnClick(object sender, RoutedEventArgs e) {
      var link = (Hyperlink)e.OriginalSource;
      Process.Start(link.NavigateUri.AbsoluteUri);
    }

  }

}
