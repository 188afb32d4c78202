/*
 * Makes IsVolumeMuted settable by hiding the read-only getter of the same name.
 */
using System.Xml.Serialization;

namespace DisplayInfo {
    public interface IDisplayHasVolumeMute : IDisplayHasReadOnlyVolumeMute, IDisplay
    {
        [DisplayProperty]
        new bool IsVolumeMuted { get; set; }
    }
}
