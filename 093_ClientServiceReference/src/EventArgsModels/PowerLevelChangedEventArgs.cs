/*
 * Carries a list of DisplayControlPowerLevel values to event handlers. The constructor stores the
 * given list reference unchanged, with no null check.
 */
using System;
using System.Collections.Generic;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class PowerLevelChangedEventArgs : EventArgs
    {
        public PowerLevelChangedEventArgs(List<DisplayControlPowerLevel> powerLevels)
        {
            PowerLevels = powerLevels;
        }

        public List<DisplayControlPowerLevel> PowerLevels { get; }
    }
}
