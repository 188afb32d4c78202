/*
 * Describes the server as a whole: serial number, dongle type, multi-wall support, application
 * version and diagnostic suite port. ServerTopology nests the desktop bounds with the display
 * groups, screens and walls.
 */
using DesktopServer.WebAPI.Interface.Models.Enums;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DesktopServerInformationDto
	{
		public string SerialNumber { get; set; }
		public DongleType DongleType { get; set; }
		public bool IsMultiWallSupported { get; set; }
		public ServerTopologyDto ServerTopology { get; set; }
		public string ServerApplicationVersion { get; set; }
		public ushort DiagnosticSuitePort { get; set; }
	}
}
