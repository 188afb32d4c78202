using System;
using System.Collections.Generic;
using System.Drawing;

namespace NativeAPIs.RGBEasy.Interfaces
{
    public interface IRgbSystem : IDisposable
    {
        List<IRgbInput> Inputs { get; }
        string NoSignalText { get; set; }
        string InvalidSignalText { get; set; }
        Color NoSignalBackgroundColor { get; set; }
        Color InvalidSignalBackgroundColor { get; set; }
        bool IsFixedOrderInputsEnabled { get; set; }
        Action GangingModeChanged { set; }

        /// <summary>
        /// Scans all the devices and inputs etc.
        /// </summary>
        bool Initialise(bool ignoreGangingChildSources);

        /// <summary>
        /// This will be true if the machine supports YUV, false otherwise.
        /// </summary>
        /// <returns></returns>
        bool IsYuvSupported();

        /// <summary>
        /// This will only update the inputs signal/connection type, this will not find a new scantable etc.
        /// </summary>
        /// <returns>True if the inputs list has changed.</returns>
        bool RecalculateInputList();
    }
}
