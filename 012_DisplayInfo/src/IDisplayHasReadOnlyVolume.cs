/*
 * Reports volume as a float, with bounds 0.0 and 1.0 in its attribute.
 */
namespace DisplayInfo {
    public interface IDisplayHasReadOnlyVolume : IDisplay 
    {
        [DisplayProperty(0.0f, 1.0f)]
        float Volume { get; }
    }
}
