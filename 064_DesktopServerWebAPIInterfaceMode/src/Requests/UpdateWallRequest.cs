/*
 * Carries a wall's editable settings: name, ports, icon and colour names, auto-start and web UI
 * visibility, desktop-relative bounds, display group, display control settings and layout
 * settings. The nested DTOs are references that may be left null.
 */
using DesktopServer.WebAPI.Interface.Models.Primitives;
using System;

namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class UpdateWallRequest
	{
		public bool ShowInWebUi { get; set; }
		public bool AutoStart { get; set; }
		public ushort CollaborationPort { get; set; }
		public RectangleDto DesktopRelativeBounds { get; set; }
		/// <summary>
		/// Nullable, so a request can name no display group at all.
		/// </summary>
		public Guid? DisplayGroupId { get; set; }
		public string WallColorName { get; set; }
		public string WallIconName { get; set; }
		public string WallName { get; set; }
		public ushort WallPort { get; set; }
		public DisplayControlSettingsDto DisplayControlSettings { get; set; }
		public LayoutSettingsDto LayoutSettings { get; set; }
	}
}
