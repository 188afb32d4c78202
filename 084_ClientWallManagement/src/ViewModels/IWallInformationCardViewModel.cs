/*
 * Card view model for one wall in a list: name, colour, icon, operational and config state and
 * status texts, with start/stop, delete and edit commands and expand and select state.
 */
using System.Windows.Input;
using System.Windows.Media;

using Client.Domain.Models;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;

using Shared.Data.Enums;
using Shared.WallIcons.Models;

namespace Client.WallManagement.ViewModels
{
    public interface IWallInformationCardViewModel 
    {
    RelayCommand StartStopWallCommand { get; }
    RelayCommand DeleteWallCommand { get; }
    RelayCommand EditModeCommand { get; }

    Wall Wall { get; set; }

    bool IsExpanded { get; set; }
    bool IsSelected { get; set; }
    bool IsNoneBlueprintWall { get; }

    string WallName { get; }
    Color WallColor { get; }
    WallIcon WallIcon { get; }
    WallOperationalState OperationalState { get; }
    WallConfigState ConfigState { get; }
    string WallStatus { get; }
    string AutoStartStatus { get; }
    string OpenLayoutOnStartupStatus { get; }
    bool EditButtonPressed { get; set; }

    /// <summary>
    /// The edit-mode command comes from the caller rather than the card. Dispose is a plain method
    /// because the interface does not extend IDisposable.
    /// </summary>
    void Initialise(Wall wall, IEditorContext editorContext, ICommand enableEditModeCommand);
    void Dispose();
    }
}
