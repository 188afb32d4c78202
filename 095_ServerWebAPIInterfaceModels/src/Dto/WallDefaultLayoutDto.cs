/*
 * Records which layout a wall opens on startup, along with the last-used and the explicitly
 * specified layout ids.
 */
using Shared.Data.Enums;
using System;

namespace Server.WebAPI.Interface.Models.Dto
{
    public class WallDefaultLayoutDto
    {
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        public Guid LastLayoutId { get; set; }

        public Guid SpecifiedLayoutId { get; set; }
    }
}
