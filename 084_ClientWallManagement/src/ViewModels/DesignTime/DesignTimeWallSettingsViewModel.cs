/*
 * Supplies fixed wall settings: create mode on, partial edit off, auto start and web UI on, ports
 * 8081, 9099 and 10050, a grid icon and a light blue colour. Setters on those properties discard
 * their input. The power, layout-on-startup, layout id and selected layout properties are
 * auto-properties and keep whatever is assigned to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Client.Mvvm.Commands;
using Shared.Data.Enums;
using Shared.WallIcons.Models;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.DesignTime
{
    public class DesignTimeWallSettingsViewModel : IWallSettingsViewModel
    {
        public bool PowerOnAtStartup { get; set; }

        public bool PowerOffAtShutdown { get; set; }

        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        public Guid SpecifiedLayoutId { get; set; }

        public bool InCreateMode => true;

        public bool InPartialEditMode => false;

        public bool AutoStart { get => true; set { } }

        public ushort CliPort { get => 9099; set { } }

        public ushort CollaborationPort { get => 10050; set { } }

        public WallIcon WallIcon { get => WallIcons.GetIcon("Grid"); set { } }

        public string WallName { get => "Test Wall 1"; set { } }

        public ushort WallPort { get => 8081; set { } }

        /// <summary>
        /// These flags and the two commands below are never assigned, so they stay false or null.
        /// </summary>
        public bool DisplayScreenControls { get; }
        public bool DisplayControlSettingRefreshInProgress { get; }

        public RelayCommand CancelCommand { get; }
        public RelayCommand SaveChangesCommand { get; }

        /// <summary>
        /// Each read returns a new empty list, so a bound colour picker has no choices, even though
        /// TranslatedWallColour still reports light blue.
        /// </summary>
        public List<TranslatedWallColour> TranslatedWallColours => new List<TranslatedWallColour>();

        public bool ShowInWebUi
        {
            get => true;
            set { }
        }

        public LayoutInformationDto SelectedLayout { get; set; }

        public TranslatedWallColour TranslatedWallColour
        {
            // FirstOrDefault gives null if no colour is named "Light Blue", and that null is
            // passed into the constructor. Each read builds a new instance.
            get => new TranslatedWallColour("Light Blue", WallColors.Colors.FirstOrDefault(c => c.Name == "Light Blue"));
            set { }
        }


        /// <summary>
        /// Initialise and Cleanup both do nothing.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
        }

        public void Cleanup()
        {
        }
    }
}
