/*
 * Records which layout to open at startup and the id used when a specific one is chosen.
 */
namespace Client.Domain.Models
{
    using System;

    using Shared.Data.Enums;

    public class LayoutSettings
    {
        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        public Guid SpecifiedLayoutId { get; set; }
    }
}
