/*
 * Makes Volume settable by hiding the read-only getter, keeping bounds 0.0 to 1.0.
 */
using System.Xml.Serialization;

namespace DisplayInfo {
    public interface IDisplayHasVolume : IDisplayHasReadOnlyVolume, IDisplay
    {
        [DisplayProperty(0.0f, 1.0f)]
        new float Volume { get; set; }
    }
}
