/*
 * Code-behind for the main window. It receives its view model through the constructor and uses it
 * as the data context. On Initialise it sets the title through the view model and builds a
 * bordered tray tooltip that shows that title.
 */
namespace DesktopServer.Views
{
  using System.Windows.Controls;
  using System.Windows.Media;

  using DesktopServer.Views.Interfaces;
  using DesktopServer.ViewModels.Interfaces;

  using NLog;

  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : IMainWindow
  {
    private readonly IMainWindowViewModel mainWindowViewModel;

    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

    public MainWindow(IMainWindowViewModel mainWindowViewModel)
    {
      this.InitializeComponent();
      
      this.DataContext = this.mainWindowViewModel = mainWindowViewModel;
    }

    /// <summary>
    /// The view model must be initialised before the tooltip is built, because the TextBlock copies
    /// Title once instead of binding to it, so later title changes do not reach the tooltip.
    /// </summary>
    public void Initialise()
    {
      Logger.Trace("Initialised data context view model");

      this.mainWindowViewModel.Initialise();
      
      this.DesktopServerTrayControl.TrayToolTip = new Border
                                                  {
                                                    Background = new SolidColorBrush(Colors.White),
                                                    BorderThickness = new System.Windows.Thickness(1),
                                                    BorderBrush = new SolidColorBrush(Colors.Gray),
                                                    Child = new TextBlock
                                                            {
                                                              Text = mainWindowViewModel.Title,
                                                              Foreground = new SolidColorBrush(Colors.Black),
                                                              Margin = new System.Windows.Thickness(4, 2, 4, 2)
                                                            }
                                                  };
    }

    /// <summary>
    /// Explicit implementation, so callers holding IMainWindow can show the window without a
    /// reference to the WPF window type.
    /// </summary>
    void IMainWindow.Show()
    {
      this.Show();
    }
  }
}
