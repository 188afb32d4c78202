/*
 * Provides two commands for a debug view. One asks the callback hub service to reload the
 * configuration of each wall whose operational state is Healthy, one wall at a time. The other
 * deliberately throws an exception from the command handler.
 */
#pragma warning disable CS1591

namespace DesktopServer.ServerOverview.ViewModels {

  using System;
  using System.Linq;
  using System.Threading.Tasks;
  using DesktopServer.Core.Interface.Services;
  using DesktopServer.WebAPI.Interface.Services;
  using GalaSoft.MvvmLight;
  using GalaSoft.MvvmLight.CommandWpf;
  using Shared.Data.Enums;

  public class DebugViewModel : ViewModelBase, IDebugViewModel {

    private readonly IInternalCallbackHubService internalCallbackHubService;
    private readonly IWallRepository wallRepository;

    public DebugViewModel(IInternalCallbackHubService internalCallbackHubService, IWallRepository wallRepository) {
      this.internalCallbackHubService = internalCallbackHubService;
      this.wallRepository = wallRepository;

      // RelayCommand takes a plain Action, so this async lambda runs as async void: the command
      // returns before the reloads finish.
      this.ReloadAllWallConfigsCommand = new RelayCommand(async () => await this.OnReloadAllWallConfigsCommandAsync());
      this.ForceFatalExceptionCommand = new RelayCommand(this.OnForceFatalExceptionCommand);
    }

    public RelayCommand ReloadAllWallConfigsCommand { get; }
    public RelayCommand ForceFatalExceptionCommand { get; }

    private async Task OnReloadAllWallConfigsCommandAsync() {
      // Walls in any other state are skipped. Because each call is awaited inside the loop, a
      // failure for one wall stops the walls after it.
      foreach (var wall in this.wallRepository.Walls.Where(w => w.OperationalState == WallOperationalState.Healthy))
        await this.internalCallbackHubService.ConfigReloadRequiredAsync(wall, true);
    }

    private void OnForceFatalExceptionCommand() {
      // Nothing in this class catches this exception.
      throw new InvalidOperationException("User Initiated Test Crash");
    }

  }

}
