/*
 * Per-wall display control contract covering power on and off commands, power level and memory
 * slot choices, warning texts, and flags for which capabilities are supported.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Client.Domain.Models;
using Client.WallManagement.Models;
using Client.WallManagement.ViewModels;
using Client.Mvvm.Commands;

namespace Client.WallManagement.ViewModels
{
    public interface IScreenControlViewModel 
    {
    Wall Wall { get; set; }
    RelayCommand PowerDisplaysOnCommand { get; }
    RelayCommand PowerDisplaysOffCommand { get; }
    bool DisplayControlSettingRefreshInProgress { get; }
    string DisplayLinkFirstLine { get; set; }
    string DisplayLinkSecondLine { get; set; }
    bool DisplayScreenControls { get; }
    string DisplaySettingWarning { get; set; }
    string NoValidScreensWarning { get; set; }
    bool IsDisplayPowerOnEnable { get; set; }
    bool IsDisplayPowerOffEnable { get; set; }
    bool IsDisplayPowerSupported { get; set; }
    bool IsDisplayPowerLevelSupported { get; set; }
    bool IsBrightnessSupported { get; set; }
    bool IsContrastSupported { get; set; }
    /// <summary>
    /// Observable collections let the view follow added or removed choices; the Selected properties
    /// hold the current pick.
    /// </summary>
    ObservableCollection<DisplayPowerLevel> PowerLevels { get; }
    DisplayPowerLevel SelectedDisplayPowerLevel { get; set; }
    bool IsDisplayMemorySupported { get; set; }
    ObservableCollection<string> DisplayMemorySlots { get; }
    string SelectedDisplayMemorySlot { get; set; }

    void Initialise(Wall wall, IEditorContext editorContext);
    /// <summary>
    /// Dispose is a plain method, since the interface does not extend IDisposable, so callers must
    /// invoke it directly.
    /// </summary>
    void Dispose();

    Task RefreshDisplayControlsAsync();
    }
}
