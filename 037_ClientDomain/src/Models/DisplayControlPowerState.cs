/*
 * Power state for one wall: which states it supports, its current state, and whether it is
 * changing between states.
 */
namespace Client.Domain.Models
{
    using System;
    using Shared.Data.Enums;

    public class DisplayControlPowerState
    {
        public Guid WallId { get; set; }

        public PowerStateSupported SupportedPowerState { get; set; }

        public PowerState CurrentPowerState { get; set; }

        public bool IsTransition { get; set; }
    }
}
