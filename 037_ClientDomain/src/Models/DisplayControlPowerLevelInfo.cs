/*
 * Decodes a bit mask of supported display power levels into one boolean per level, alongside the
 * level currently in use. Each Supports property masks SupportedPowerLevelFlags with a single bit
 * and tests whether that bit is set. Bits above the ten defined here are ignored.
 */
namespace Client.Domain.Models
{
    using Shared.Data.Enums;

    public class DisplayControlPowerLevelInfo
    {
        /// <summary>
        /// Each constant is one distinct bit, from 0x1 up to 0x200, so any combination of levels
        /// fits in one int without overlap.
        /// </summary>
        private const int PowerLevelNormalFlags = 0x1;
        private const int PowerLevelEcoFlags = 0x2;
        private const int PowerLevelBrightFlags = 0x4;
        private const int PowerLevelAdvancedEcoFlags = 0x8;
        private const int PowerLevelEnergySavingOffFlags = 0x10;
        private const int PowerLevelEnergySavingMinimumFlags = 0x20;
        private const int PowerLevelEnergySavingMediumFlags = 0x40;
        private const int PowerLevelEnergySavingMaximumFlags = 0x80;
        private const int PowerLevelEnergySavingAutomaticFlags = 0x100;
        private const int PowerLevelEnergySavingScreenOffFlags = 0x200;

        /// <summary>
        /// Example: a value of 0x5 sets bits 0x1 and 0x4, so SupportsNormal and SupportsBright are
        /// true and every other Supports property is false. A value of 0 reports nothing supported.
        /// </summary>
        public int SupportedPowerLevelFlags { get; set; }

        /// <summary>
        /// Kept separately from the mask; nothing here checks that the current level is among the
        /// supported ones.
        /// </summary>
        public PowerLevel CurrentPowerLevel { get; set; }

        public bool SupportsNormal => (this.SupportedPowerLevelFlags & PowerLevelNormalFlags) == PowerLevelNormalFlags;

        public bool SupportsEco => (this.SupportedPowerLevelFlags & PowerLevelEcoFlags) == PowerLevelEcoFlags;

        public bool SupportsBright => (this.SupportedPowerLevelFlags & PowerLevelBrightFlags) == PowerLevelBrightFlags;

        public bool SupportsAdvancedEco => (this.SupportedPowerLevelFlags & PowerLevelAdvancedEcoFlags) == PowerLevelAdvancedEcoFlags;

        public bool SupportsEnergySavingOff => (this.SupportedPowerLevelFlags & PowerLevelEnergySavingOffFlags) == PowerLevelEnergySavingOffFlags;

        public bool SupportsEnergySavingMinimum => (this.SupportedPowerLevelFlags & PowerLevelEnergySavingMinimumFlags) == PowerLevelEnergySavingMinimumFlags;

        public bool SupportsEnergySavingMedium => (this.SupportedPowerLevelFlags & PowerLevelEnergySavingMediumFlags) == PowerLevelEnergySavingMediumFlags;

        public bool SupportsEnergySavingMaximum => (this.SupportedPowerLevelFlags & PowerLevelEnergySavingMaximumFlags) == PowerLevelEnergySavingMaximumFlags;

        public bool SupportsEnergySavingAutomatic => (this.SupportedPowerLevelFlags & PowerLevelEnergySavingAutomaticFlags) == PowerLevelEnergySavingAutomaticFlags;

        public bool SupportsEnergySavingScreenOff => (this.SupportedPowerLevelFlags & PowerLevelEnergySavingScreenOffFlags) == PowerLevelEnergySavingScreenOffFlags;
    }
}
