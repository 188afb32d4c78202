/*
 * Lets callers show, hide, activate and set the data context of the window through
 * IServerOverviewWindow by forwarding to the WPF members. Closing only hides the window, and a
 * debug tab is added on load when a debugger is attached.
 */
namespace DesktopServer.ServerOverview.Views {

  using System.ComponentModel;
  using System.Diagnostics;
  using System.Windows;
  using System.Windows.Controls;
  using Dragablz;

  /// <summary>
  /// Interaction logic for ServerOverviewWindow.xaml
  /// </summary>
  public partial class ServerOverviewWindow : IServerOverviewWindow {

    public ServerOverviewWindow() {
      this.InitializeComponent();
    }

    private void ServerOverviewWindow_OnClosing(object sender, CancelEventArgs e) {
      // Cancelling the close keeps this instance alive, so a later Show call can reuse it.
      e.Cancel = true;
      this.Hide();
    }

    private void ServerOverviewWindow_OnLoaded(object sender, RoutedEventArgs e) {
      if (!Debugger.IsAttached)
        return;

      // The debug tab lives as a resource rather than in the tab control, so without this step it
      // never appears.
      var debugTab = (TabItem)this.FindResource("DebugTabItem");
      this.TabControl.AddToSource(debugTab);
    }

    object IServerOverviewWindow.DataContext {
      get => this.DataContext;
      set => this.DataContext = value;
    }

    void IServerOverviewWindow.Show() {
      this.Show();
    }

    void IServerOverviewWindow.Hide() {
      this.Hide();
    }

    bool IServerOverviewWindow.Activate() {
      return this.Activate();
    }

  }

}
