/*
 * Power level states as distinct powers of two from 1 to 512, with Mixed set to -1 outside that
 * sequence.
 */
namespace Client.Domain.Enums
{
    /// <summary>
    /// Enum for differing power level states
    /// </summary>
    public enum ClientPowerLevel
    {
        Mixed = -1,
        Normal = 1,
        Eco = 2,
        Bright = 4,
        AdvancedEco = 8,
        EnergySavingOff = 16,
        EnergySavingMinimum = 32,
        EnergySavingMedium = 64,
        EnergySavingMaximum = 128,
        EnergySavingAutomatic = 256,
        EnergySavingScreenOff = 512
    }
}
