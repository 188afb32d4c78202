/*
 * Describes one wall in full. It covers identity and name, the wall, CLI and collaboration ports,
 * the auto-start, web UI, partition and blueprint flags, and its display group with bounds
 * relative to that group and to the desktop. Screens appear twice, as bare rectangles and as
 * ScreenDto entries. Config data covers storage directory, last update time, state, type and
 * validation failures, and the DTO also holds operational state, icon and colour names, and
 * display control and layout settings.
 */
using DesktopServer.WebAPI.Interface.Models.Primitives;
using Shared.Data.Enums;
using System;
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class WallDto
	{
		public Guid WallId { get; set; }
		public string WallName { get; set; }
		public ushort WallPort { get; set; }
		public ushort CliPort { get; set; }
		public ushort CollaborationPort { get; set; }
		public bool AutoStart { get; set; }
		public bool ShowInWebUi { get; set; }
		public bool IsPartition { get; set; }
		public DisplayGroupDto DisplayGroup { get; set; }

		public RectangleDto DisplayGroupRelativeBounds { get; set; }
		public RectangleDto DesktopRelativeBounds { get; set; }
		/// <summary>
		/// ScreenRectangles and Screens are separate lists; nothing in this class ties them to the
		/// same order or length.
		/// </summary>
		public List<RectangleDto> ScreenRectangles { get; set; }
		public List<ScreenDto> Screens { get; set; }

		public string WallStorageDirectory { get; set; }
		public DateTime ConfigLastUpdated { get; set; }
		public WallConfigState ConfigState { get; set; }
		public List<ValidationCodeDto> ValidationFailures { get; set; }
		public WallConfigType WallConfigType { get; set; }
		public WallOperationalState OperationalState { get; set; }

		public bool IsBlueprintWall { get; set; }
		public string WallIconName { get; set; }
		public string WallColourName { get; set; }
		public DisplayControlSettingsDto DisplayControlSettings { get; set; }
		public LayoutSettingsDto LayoutSettings { get; set; }
	}
}
