namespace DisplayInfo
{
    /// <summary>
    /// Defines the display power levels.
    /// </summary>
    public enum DisplayPowerLevel
    {
        Normal = 1,
        Eco = 2,
        Bright = 4,
        AdvancedEco = 8,
        EnergySavingOff = 16,
        EnergySavingMinimum = 32,
        EnergySavingMedium = 64,
        EnergySavingMaximum = 128,
        EnergySavingAutomatic = 256,
        EnergySavingScreenOff = 512,
    }
}
