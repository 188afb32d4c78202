/*
 * Folds a collection of PowerLevel values into one integer bit mask at construction and answers
 * per-level support queries by masking it. The constructor ORs each value into a readonly field,
 * which nothing changes afterwards; each Supports property ANDs the mask with that level's
 * constant and checks that the bit survives. The parameterless constructor leaves the mask 0, so
 * every query returns false.
 */
using Shared.Data.Enums;
using System.Collections.Generic;

namespace Shared.Data.Models
{
    public class DisplayControlSupportedPowerLevels
    {
        /// <summary>
        /// Each constant is the enum's integer value, one distinct bit per level.
        /// </summary>
        private const int PowerLevelNormalFlags = (int)PowerLevel.Normal;
        private const int PowerLevelEcoFlags = (int)PowerLevel.Eco;
        private const int PowerLevelBrightFlags = (int)PowerLevel.Bright;
        private const int PowerLevelAdvancedEcoFlags = (int)PowerLevel.AdvancedEco;
        private const int PowerLevelEnergySavingOffFlags = (int)PowerLevel.EnergySavingOff;
        private const int PowerLevelEnergySavingMinimumFlags = (int)PowerLevel.EnergySavingMinimum;
        private const int PowerLevelEnergySavingMediumFlags = (int)PowerLevel.EnergySavingMedium;
        private const int PowerLevelEnergySavingMaximumFlags = (int)PowerLevel.EnergySavingMaximum;
        private const int PowerLevelEnergySavingAutomaticFlags = (int)PowerLevel.EnergySavingAutomatic;
        private const int PowerLevelEnergySavingScreenOffFlags = (int)PowerLevel.EnergySavingScreenOff;

        /// <summary>
        /// Set only by the constructor; 0 means no level is supported.
        /// </summary>
        private readonly int supportedPowerLevelFlags;

        public DisplayControlSupportedPowerLevels() { }

        /// <summary>
        /// Duplicates add nothing, since ORing a bit twice leaves it set; a null collection throws
        /// when enumerated.
        /// </summary>
        public DisplayControlSupportedPowerLevels(IReadOnlyCollection<PowerLevel> supportedPowerStates)
        {
            foreach (var value in supportedPowerStates)
            {
                var flagValue = (int)value;

                // A zero value would add no bit, so it is skipped.
                if (flagValue != 0)
                {
                    // Example: Normal (1) and Eco (2) give 1 | 2 = 3.
                    supportedPowerLevelFlags |= flagValue;
                }
            }
        }

        public int SupportedPowerLevelFlags => supportedPowerLevelFlags;

        /// <summary>
        /// Example: mask 3 &amp; 1 = 1, equal to the constant, so Normal is supported.
        /// </summary>
        public bool SupportsNormal => (supportedPowerLevelFlags & PowerLevelNormalFlags) == PowerLevelNormalFlags;

        public bool SupportsEco => (supportedPowerLevelFlags & PowerLevelEcoFlags) == PowerLevelEcoFlags;

        public bool SupportsBright => (supportedPowerLevelFlags & PowerLevelBrightFlags) == PowerLevelBrightFlags;

        public bool SupportsAdvancedEco => (supportedPowerLevelFlags & PowerLevelAdvancedEcoFlags) == PowerLevelAdvancedEcoFlags;

        public bool SupportsEnergySavingOff => (SupportedPowerLevelFlags & PowerLevelEnergySavingOffFlags) == PowerLevelEnergySavingOffFlags;

        public bool SupportsEnergySavingMinimum => (SupportedPowerLevelFlags & PowerLevelEnergySavingMinimumFlags) == PowerLevelEnergySavingMinimumFlags;

        public bool SupportsEnergySavingMedium => (SupportedPowerLevelFlags & PowerLevelEnergySavingMediumFlags) == PowerLevelEnergySavingMediumFlags;

        public bool SupportsEnergySavingMaximum => (SupportedPowerLevelFlags & PowerLevelEnergySavingMaximumFlags) == PowerLevelEnergySavingMaximumFlags;

        public bool SupportsEnergySavingAutomatic => (SupportedPowerLevelFlags & PowerLevelEnergySavingAutomaticFlags) == PowerLevelEnergySavingAutomaticFlags;

        public bool SupportsEnergySavingScreenOff => (SupportedPowerLevelFlags & PowerLevelEnergySavingScreenOffFlags) == PowerLevelEnergySavingScreenOffFlags;
    }
}
