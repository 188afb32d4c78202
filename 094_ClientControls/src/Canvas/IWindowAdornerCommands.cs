namespace Client.Controls.Canvas
{
  using Client.Mvvm.Commands;

  /// <summary>
  /// Provides a command provider to handle specific window adorner actions.
  /// </summary>
  public interface IWindowAdornerCommands
  {
    /// <summary>
    /// Gets or sets the command to maximize the window when the adorner is visible
    /// </summary>
    RelayCommand MaximizeWindowAdornerCommand { get; }

    /// <summary>
    /// Gets or sets the command to restore the window when the adorner is visible
    /// </summary>
    RelayCommand RestoreWindowAdornerCommand { get; }

    /// <summary>
    /// Gets or sets the command to send the window forwards when the adorner is visible
    /// </summary>
    RelayCommand SendForwardsWindowAdornerCommand { get; }

    /// <summary>
    /// Gets or sets the command to send the window backwards when the adorner is visible
    /// </summary>
    RelayCommand SendBackwardsWindowAdornerCommand { get; }

    /// <summary>
    /// Gets or sets the command to open the remote connection tab
    /// </summary>
    RelayCommand OpenRemoteConnectionAdornerCommand { get; }

    /// <summary>
    /// Gets or sets the command to start streaming
    /// </summary>
    RelayCommand StartStreamingCommand { get; }

    /// <summary>
    /// Gets or sets the command to stop streaming
    /// </summary>
    RelayCommand StopStreamingCommand { get; }
    
    /// <summary>
    /// Initialises the provider for a specific DisplayRegionViewModel
    /// </summary>
    /// <param name="displayRegionViewModel">The backing viewmodel to send actions to.</param>
    void Initialise(DisplayRegionViewModel displayRegionViewModel);

    /// <summary>
    /// Instructs the command provider to raise the CanExecuteChanged event for each command held.
    /// </summary>
    void TriggerRaiseCanExecuteChangedEvent();
  }
}
