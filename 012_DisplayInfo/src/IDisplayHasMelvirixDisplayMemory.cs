/*
 * Makes DisplayMemory settable by hiding the read-only getter; choices come from
 * AvailableDisplayMemorySlots.
 */
namespace DisplayInfo {
    public interface IDisplayHasMelvirixDisplayMemory : IDisplayHasReadOnlyMelvirixDisplayMemory, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(AvailableDisplayMemorySlots))]
        new string DisplayMemory { get; set; }
    }
}
