/*
 * Pairs a wall port and a collaboration port, each an unsigned 16-bit value.
 */
namespace DesktopServer.WebAPI.Interface.Models
{
	public class FreePortsDto
  {
    public ushort WallPort { get; set; }
    public ushort CollaborationPort { get; set; }
  }
}
