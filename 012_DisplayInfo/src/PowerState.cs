/*
 * Serializable power states with explicit values 0 to 4, including the StartingUp and ShuttingDown
 * transitions.
 */
using System;
using System.Xml.Serialization;

namespace DisplayInfo
{
    [Serializable]
    public enum PowerState
    {
        Off = 0,
        On = 1,
        Standby = 2,
        StartingUp = 3,
        ShuttingDown = 4,
    }
}
