/*
 * Holds the list of walls carried in one migration payload.
 */
using System.Collections.Generic;

namespace DesktopServer.Core.Interface.Dto
{
    public class MigrationDto
    {
        public List<MigrationWallDto> Walls { get; set; }
    }
}
