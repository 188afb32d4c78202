/*
 * Carries a list of DisplayControlPowerState values to event handlers. The constructor stores the
 * given list reference unchanged, with no null check.
 */
using System;
using System.Collections.Generic;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class PowerStateChangedEventArgs : EventArgs
    {
        public PowerStateChangedEventArgs(List<DisplayControlPowerState> powerStates)
        {
            PowerStates = powerStates;
        }

        public List<DisplayControlPowerState> PowerStates { get; }
    }
}
