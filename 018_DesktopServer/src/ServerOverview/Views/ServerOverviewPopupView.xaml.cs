namespace DesktopServer.ServerOverview.Views {

  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for ServerOverviewPopupView.xaml
  /// </summary>
  public partial class ServerOverviewPopupView : UserControl {

    public ServerOverviewPopupView() {
      this.InitializeComponent();
    }

  }

}
