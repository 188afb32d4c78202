/*
 * Describes one screen by an int id. It gives the screen's rectangle relative to the desktop and
 * to its display group, its display control state, and flags for configured display management and
 * a connected display.
 */
using DesktopServer.WebAPI.Interface.Models.Primitives;
using Shared.Data.Enums;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class ScreenDto
	{
		public RectangleDto RelativeDesktopLocation { get; set; }
		public RectangleDto RelativeGroupLocation { get; set; }
		public DisplayControlState DisplayControlState { get; set; }
		public bool IsDisplayManagementConfigured { get; set; }
		public bool IsDisplayConnected { get; set; }
		public int Id { get; set; }
	}
}
