/*
 * Exposes the display's model as a read-only string marked with DisplayProperty.
 */
namespace DisplayInfo {
    public interface IDisplayHasModel : IDisplay
    {
        [DisplayProperty]
        string Model { get; }
    }
}
