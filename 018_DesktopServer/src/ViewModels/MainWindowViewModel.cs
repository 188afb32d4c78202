/*
 * Backs the main tray window. Its title is built from the branding tag once Initialise is called,
 * and it exposes the server overview popup model. Its exit command closes the popup and starts a
 * server shutdown unless one is already under way.
 */
namespace DesktopServer.ViewModels
{
  using System.Threading.Tasks;
  using System.Windows.Input;

  using DesktopServer.ServerOverview.ViewModels;

  using GalaSoft.MvvmLight;
  using GalaSoft.MvvmLight.CommandWpf;

  using DesktopServer.ViewModels.Interfaces;
  using DesktopServer.Services.Interfaces;
  using Shared.Branding.Infrastructure;

  using NLog;

  internal sealed class MainWindowViewModel : ViewModelBase, IMainWindowViewModel
  {
    private readonly IBrandingBootstrapper brandingBootstrapper;

    private readonly IShutdownService shutdownService;

    private string title;

    private bool popupIsOpen;

    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

    public MainWindowViewModel(IBrandingBootstrapper brandingBootstrapper,
                               IServerOverviewPopupViewModel serverOverviewPopupViewModel,
                               IShutdownService shutdownService)
    {
      this.ServerOverviewPopupViewModel = serverOverviewPopupViewModel;

      this.brandingBootstrapper = brandingBootstrapper;
      this.shutdownService = shutdownService;

      this.ExitCommand = new RelayCommand(async () => await this.OnExitCommandAsync(), canExecute: () => false);
    }

    public IServerOverviewPopupViewModel ServerOverviewPopupViewModel { get; }

    public ICommand ExitCommand { get; }

    public bool PopupIsOpen
    {
      get => this.popupIsOpen;
      set
      {
        this.popupIsOpen = value;
        this.RaisePropertyChanged("PopupIsOpen");
      }
    }

    public string Title 
    {
      get => this.title;
      private set
      {
        this.title = value;
        this.RaisePropertyChanged("Title");
      }
    }

    public void Initialise()
    {
      // Title is null until this runs, so it must be called before the view reads Title; a tag of
      // X gives "X Server".
      this.Title = $"{brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"]} Server";
    }

    /// <summary>
    /// The popup is closed first, even when a shutdown is already in progress and nothing else
    /// happens.
    /// </summary>
    private async Task OnExitCommandAsync()
    {
      this.PopupIsOpen = false;

      if (this.shutdownService.ShutdownInProgress)
      {
        return;
      }

      Logger.Info("Shutting down desktop server due to user request");

      await this.shutdownService.ShutdownAsync();
    }
  }
}
