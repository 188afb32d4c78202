namespace DisplayInfo.Protocols.Implementations.NEC
{
    /// <summary>
    /// NEC display power saving modes.
    /// </summary>
    internal enum NECPowerSaveMode : int
    {
        Auto_PowerSave = 0,

        Auto_Standby = 1,

        Off = 2,
    }
}
