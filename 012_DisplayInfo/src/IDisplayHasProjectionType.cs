/*
 * Exposes the display's projection type as a read-only value marked with DisplayProperty.
 */
namespace DisplayInfo {
    public interface IDisplayHasProjectionType : IDisplay
    {
        [DisplayProperty]
        ProjectionType ProjectionType { get; }
    }
}
