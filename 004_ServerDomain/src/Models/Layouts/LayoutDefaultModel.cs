/*
 * Startup layout choice: the open-on-startup mode plus the last-used and specified layout ids.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    using Shared.Data.Enums;

    public class LayoutDefaultModel
    {
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        public Guid LastLayoutId { get; set; }

        public Guid SpecifiedLayoutId { get; set; }
    }
}
