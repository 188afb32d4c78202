/*
 * Contract for the wall being edited in design mode. It covers bounds, display group, ports,
 * colour, icon, startup and power options, and change tracking through IsDirty and ClearIsDirty.
 * The undoable commands use GetDesktopRelativeBounds to snapshot a position, then drive the wall
 * with ResizeMove and SetDisplayGroup.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;
using Client.WallManagement.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using Shared.Data.Enums;
using Shared.WallIcons.Models;

namespace Client.WallManagement.Models
{
    public interface IDesignModeWall
    {
        event PropertyChangedEventHandler PropertyChanged;
        Wall Wall { get; }
        WallEditMode WallEditMode { get; }
        bool IsDirty { get; }
        DisplayGroup DisplayGroup { get; }
        int X { get; }
        int Y { get; }
        int Width { get; }
        int Height { get; }
        string WallName { get; set; }
        ushort WallPort { get; set; }
        /// <summary>
        /// Read-only, unlike the WallPort and CollaborationPort properties that sit next to it.
        /// </summary>
        ushort CLIPort { get; }
        ushort CollaborationPort { get; set; }
        TranslatedWallColour WallColor { get; set; }
        WallIcon WallIcon { get; set; }
        bool AutoStart { get; set; }
        bool PowerOnAtStartup { get; set; }
        bool PowerOffAtShutdown { get; set; }
        LayoutOnStartup OpenLayoutOnStartup { get; set; }
        Guid SpecifiedLayoutId { get; set; }
        bool ShowInWebUi { get; set; }
        bool DoesScreensSupportPowerState { get; set; }

        void Initialise(ServerTopology serverTopology, Wall wall, WallEditMode wallEditMode);
        /// <summary>
        /// Can throw InvalidWallOperationException, which SetDisplayGroupCommand.Undo catches.
        /// </summary>
        void ResizeMove(Rectangle newPosition);
        void SetDisplayGroup(DisplayGroup displayGroup);
        Rectangle GetDesktopRelativeBounds();
        /// <summary>
        /// Builds the request object used to send this wall's settings as an update.
        /// </summary>
        UpdateWallRequest GetUpdateWallDto();
        void ClearIsDirty();
        bool IsEquals(IDesignModeWall other);
    }
}
