using System;
using System.Xml.Serialization;

namespace DisplayInfo
{
    [Serializable]
    public enum ProjectionType
    {
        /// <summary>
        /// < The display is a lamp.
        /// </summary>
        Lamp = 0,

        /// <summary>
        /// < The display is an ED.
        /// </summary>
        Led,

        /// <summary>
        /// < The display is an LD.
        /// </summary>
        Lazer,
    }
}
