using System.ComponentModel;

namespace DisplayInfo.Protocols.Implementations.LG
{
    [TypeConverter(typeof(LGEnumConverter))]
    public enum LGPictureMode
    {
        /// <summary>
        /// This mode provides the brightest and most vivid color for display in a bright environment.
        /// </summary>
        Vivid = 0,

        /// <summary>
        /// This mode provides the standard picture with the default value of the adjustment, and is suitable for the general office environment.
        /// </summary>
        Standard = 1,

        /// <summary>
        /// This mode is suitable to display in a dark environment such as a theater.
        /// </summary>
        Cinema = 2,

        /// <summary>
        /// This mode is suitable to display sports programs such as live sports. Color is vivid.
        /// </summary>
        Sport = 3,

        /// <summary>
        /// This mode is suitable for game performance.
        /// </summary>
        Game = 4,

        Expert1 = 5,

        /// <summary>
        /// This mode can be used to save user defined picture.
        /// </summary>
        Expert2 = 6,

        /// <summary>
        /// This mode is energy efficient picture mode.
        /// </summary>
        Eco = 8,

        Calibration = 11
    }
}
