/*
 * Editable wall settings for create or edit: name, colour, icon, ports, startup and shutdown power
 * options, startup layout and web UI visibility, with save and cancel commands.
 */
using System;
using System.Collections.Generic;

using Client.Domain.Models;
using Client.Mvvm.Commands;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallManagement.Models;

using Shared.Data.Enums;
using Shared.WallIcons.Models;

namespace Client.WallManagement.ViewModels
{
    public interface IWallSettingsViewModel 
    {
    bool InCreateMode { get; }

    /// <summary>
    /// Both mode flags are read-only, so only the implementation decides create or partial-edit
    /// mode, not callers.
    /// </summary>
    bool InPartialEditMode { get; }
    bool AutoStart { get; set; }
    ushort CollaborationPort { get; set; }
    TranslatedWallColour TranslatedWallColour { get; set; }
    WallIcon WallIcon { get; set; }
    string WallName { get; set; }
    ushort WallPort { get; set; }

    RelayCommand CancelCommand { get; }
    RelayCommand SaveChangesCommand { get; }
    bool PowerOnAtStartup { get; set; }

    bool PowerOffAtShutdown { get; set; }
    LayoutOnStartup OpenLayoutOnStartup { get; set; }
    Guid SpecifiedLayoutId { get; set; }
    bool DisplayScreenControls { get; }
    List<TranslatedWallColour> TranslatedWallColours { get; }

    bool ShowInWebUi { get; set; }

    void Initialise(IEditorContext editorContext);
    void Cleanup();
    }
}
