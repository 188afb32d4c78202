/*
 * Startup layout choice with two layout ids, each Guid.Empty until set.
 */
using Shared.Data.Enums;
using System;

namespace Shared.Data.Models
{
    public class LayoutSettings
    {
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        public Guid LastLayoutId { get; set; }

        public Guid SpecifiedLayoutId { get; set; }
    }
}
