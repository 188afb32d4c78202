/*
 * Exposes the display's manufacturer as a read-only string marked with DisplayProperty.
 */
namespace DisplayInfo {
    public interface IDisplayHasManufacturer : IDisplay
    {
        [DisplayProperty]
        string Manufacturer { get; }
    }
}
