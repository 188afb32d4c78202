/*
 * Describes a wall that has not been created yet: its name, display group, bounds, three optional
 * ports, startup and web UI flags, colour, icon and display control settings. Most members are
 * read-only here. ID, storage directory, bounds and display group change only through the Set
 * methods, while the ports and display control settings have their own setters.
 */
using System;
using System.Drawing;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Interface.Models
{
    public interface INewWall
    {
        Guid WallId { get; }
        string WallName { get; }
        Guid DisplayGroupId { get; }
        DisplayGroup DisplayGroup { get; }
        Rectangle DesktopRelativeBounds { get; }
        ushort? WallPort { get; set; }
        ushort? CLIPort { get; set; }
        ushort? CollaborationPort { get; set; }
        bool AutoStart { get; }
        bool ShowInWebUi { get; }
        string WallColorName { get; }
        string WallIconName { get; }
        string WallStorageDirectory { get;  }
        DisplayControlSettings DisplayControlSettings { get; set; }
        bool ExternalCreationRequest { get; }

        void SetWallId(Guid wallId);
        void SetWallStorageDirectory(string wallStorageDirectory);
        void SetDesktopRelativeBounds(Rectangle rectangle);
        void SetDisplayGroup(DisplayGroup displayGroup);
    }
}
