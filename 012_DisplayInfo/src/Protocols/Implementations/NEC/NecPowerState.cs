/*
 * Power states with implicit values from 0, so Error is 0 and Off is 4.
 */
namespace DisplayInfo.Protocols.Implementations.NEC
{
    /// <summary>
    /// displaying states
    /// </summary>
    internal enum NecPowerState : int
    {
        Error,

        On,

        Standby,

        Suspend,

        Off,
    }
}
