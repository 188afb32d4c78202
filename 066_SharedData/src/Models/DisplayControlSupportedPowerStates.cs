/*
 * ORs PowerState values into an integer mask at construction and reports On and Off support by
 * testing bits 2 and 1; the parameterless constructor leaves the mask 0.
 */
using Shared.Data.Enums;
using System.Collections.Generic;

namespace Shared.Data.Models
{
    public class DisplayControlSupportedPowerStates
    {
        private readonly int supportedPowerStateFlags;

        public DisplayControlSupportedPowerStates() { }

        public DisplayControlSupportedPowerStates(IReadOnlyCollection<PowerState> supportedPowerStates)
        {
            foreach (var value in supportedPowerStates)
            {
                var flagValue = (int)value;

                // Mixed is 0 and is skipped.
                if (flagValue != 0)
                {
                    // Standby (3) sets bits 1 and 2, so it alone makes both SupportsOn and
                    // SupportsOff true.
                    supportedPowerStateFlags |= flagValue;
                }
            }
        }

        private int PowerStateOnFlags => (int)PowerState.On;

        private int PowerStateOffFlags => (int)PowerState.Off;

        public bool SupportsOn => (supportedPowerStateFlags & PowerStateOnFlags) == PowerStateOnFlags;

        public bool SupportsOff => (supportedPowerStateFlags & PowerStateOffFlags) == PowerStateOffFlags;

        public int SupportedPowerStateFlag => supportedPowerStateFlags;
    }
}
