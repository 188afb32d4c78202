/*
 * Gives a wall information card fixed contents. The constructor sets the name, the expanded state,
 * a violet colour, a car icon, the running and no-configuration states, and a Wall with ports and
 * a named display group. Properties with setters keep any values an object initialiser assigns
 * after the constructor, so a list can build several cards that differ. Commands and get-only
 * flags are never assigned, so they stay null or false, and the three status strings are constant.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Shared.Data.Enums;
using Shared.WallIcons.Models;
using Client.Domain.Models;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.DesignTime
{
    public class DesignTimeWallInformationCardViewModel : IWallInformationCardViewModel
    {
        public DesignTimeWallInformationCardViewModel()
        {
            WallName = "Test Wall";
            IsExpanded = true;
            IsSelected = false;
            // First throws if WallColors has no entry named "Violet", and that makes construction
            // fail.
            WallColor = WallColors.Colors.First(i => i.Name == "Violet").Color;
            WallIcon = new WallIcon(MaterialDesignThemes.Wpf.PackIconKind.Car);
            OperationalState = WallOperationalState.Running;
            ConfigState = WallConfigState.NoConfiguration;
            // The ports are 8081 for the wall, 9899 for the CLI and 10500 for collaboration. An
            // initialiser that sets Wall replaces this whole object.
            Wall = new Wall { ShowInWebUi = true, AutoStart = true, DisplayGroup = new DisplayGroup() { Name = "Test Display Group 1" }, WallPort = 8081, CLIPort = 9899, CollaborationPort = 10500 };
        }

        public RelayCommand StartStopWallCommand { get; }

        public RelayCommand DeleteWallCommand { get; }

        public RelayCommand EditModeCommand { get; }

        public RelayCommand PowerDisplaysOnCommand { get; }
        public RelayCommand PowerDisplaysOffCommand { get; }

        public Wall Wall { get; set; }

        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        public bool IsNoneBlueprintWall { get; set; }

        public string WallName { get; set; }

        public Color WallColor { get; set; }

        public WallIcon WallIcon { get; set; }

        public WallOperationalState OperationalState { get; set; }

        public WallConfigState ConfigState { get; set; }

        /// <summary>
        /// Returns the same text whatever OperationalState and ConfigState hold.
        /// </summary>
        public string WallStatus => "Running, Warning";

        public string AutoStartStatus => "Enabled";

        public string OpenLayoutOnStartupStatus => "Disabled";

        public bool EditButtonPressed { get; set; }

        public string DisplayLinkFirstLine { get; set; }

        public string DisplayLinkSecondLine { get; set; }

        public bool DisplayScreenControls { get; }
        public bool DisplayControlSettingRefreshInProgress { get; set; }

        /// <summary>
        /// Ignores all three arguments, so the card keeps its constructor or initialiser values.
        /// </summary>
        public void Initialise(Wall wall, IEditorContext editorContext, System.Windows.Input.ICommand enableEditModeCommand)
        {
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
