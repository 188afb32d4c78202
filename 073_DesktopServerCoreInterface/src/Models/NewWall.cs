/*
 * Implements INewWall with three constructors: one from a web API UpdateWallRequest, one from a
 * name alone, and one from a name, colour and display group ID. Only the request constructor sets
 * ExternalCreationRequest, bounds, ports, AutoStart and ShowInWebUi. The other two leave these at
 * their defaults (false, null, empty) and use fixed colour or icon names. WallId, storage
 * directory and DisplayGroup are never set by a constructor. They are filled in afterwards through
 * the Set methods.
 */
using System;
using System.Drawing;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models.Requests;

namespace DesktopServer.Core.Interface.Models
{
    public class NewWall : INewWall
    {
        /// <summary>
        /// Builds a new Rectangle and a new DisplayControlSettings from the request's values, so
        /// later changes to the request's own objects do not reach this wall.
        /// </summary>
        public NewWall(UpdateWallRequest updateWallRequest)
        {
            ExternalCreationRequest = true;
            WallName = updateWallRequest.WallName;
            // A request without a display group ID yields Guid.Empty, because DisplayGroupId is
            // not nullable.
            DisplayGroupId = updateWallRequest.DisplayGroupId ?? Guid.Empty;
            DesktopRelativeBounds = new Rectangle(updateWallRequest.DesktopRelativeBounds.X, updateWallRequest.DesktopRelativeBounds.Y,
                updateWallRequest.DesktopRelativeBounds.Width, updateWallRequest.DesktopRelativeBounds.Height);
            WallPort = updateWallRequest.WallPort;
            CLIPort = updateWallRequest.WallPort;
            CollaborationPort = updateWallRequest.CollaborationPort;
            AutoStart = updateWallRequest.AutoStart;
            ShowInWebUi = updateWallRequest.ShowInWebUi;
            WallColorName = updateWallRequest.WallColorName;
            WallIconName = updateWallRequest.WallIconName;
            DisplayControlSettings = new DisplayControlSettings
            {
                PowerOffAtShutdown = updateWallRequest.DisplayControlSettings.PowerOffAtShutdown,
                PowerOnAtStartup = updateWallRequest.DisplayControlSettings.PowerOnAtStartup
            };
        }

        /// <summary>
        /// Name-only wall: DisplayGroupId stays Guid.Empty, ports stay null, flags stay false and
        /// bounds stay empty, with default colour and icon names.
        /// </summary>
        public NewWall(string wallName)
        {
            WallName = wallName;
            WallColorName = "Light Blue";
            WallIconName = "Grid";
            DisplayControlSettings = new DisplayControlSettings();
        }

        /// <summary>
        /// Same defaults as the name-only constructor, except the caller chooses the colour and the
        /// display group ID.
        /// </summary>
        public NewWall(string wallName, string wallColorName, Guid displayGroupId)
        {
            WallName = wallName;
            DisplayGroupId = displayGroupId;
            WallColorName = wallColorName;
            WallIconName = "Grid";
            DisplayControlSettings = new DisplayControlSettings();
        }

        /// <summary>
        /// WallId also has a public setter, so it can be written directly as well as through
        /// SetWallId.
        /// </summary>
        public Guid WallId { get; set; }
        public string WallName { get; }
        public Guid DisplayGroupId { get; }
        public DisplayGroup DisplayGroup { get;private set; }
        public Rectangle DesktopRelativeBounds { get; set; }
        public ushort? WallPort { get; set; }
        public ushort? CLIPort { get; set; }
        public ushort? CollaborationPort { get; set; }
        public bool AutoStart { get; set; }
        public bool ShowInWebUi { get; set; }
        public string WallColorName { get; }
        public string WallIconName { get; }
        public string WallStorageDirectory { get; private set; }
        public DisplayControlSettings DisplayControlSettings { get; set; }
        public bool ExternalCreationRequest { get; }

        public void SetWallId(Guid wallId)
        {
            WallId = wallId;
        }

        public void SetWallStorageDirectory(string wallStorageDirectory)
        {
            WallStorageDirectory = wallStorageDirectory;
        }

        public void SetDesktopRelativeBounds(Rectangle rectangle)
        {
            DesktopRelativeBounds = rectangle;
        }

        public void SetDisplayGroup(DisplayGroup displayGroup)
        {
            DisplayGroup = displayGroup;
        }
    }
}
