/*
 * Carries one migrating wall's name, id, port as text, and screen bounds.
 */
using System.Drawing;

namespace DesktopServer.Core.Interface.Dto
{
    public class MigrationWallDto
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string Port { get; set; }
        public Rectangle Bounds { get; set; }
    }
}
