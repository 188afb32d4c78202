/*
 * Reports contrast as a float, with bounds 0.0 and 1.0 in its attribute.
 */
namespace DisplayInfo {
    public interface IDisplayHasReadOnlyContrast : IDisplay 
    {
        [DisplayProperty(0.0f, 1.0f)]
        float Contrast { get; }
    }
}
