/*
 * Makes SignalSource settable by hiding the read-only getter; choices still come from
 * AvailableSignalSources.
 */
namespace DisplayInfo {
    public interface IDisplayHasSignalSource : IDisplayHasReadOnlySignalSource, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(IDisplayHasReadOnlySignalSource.AvailableSignalSources))]
        new string SignalSource { get; set; }
    }
}
