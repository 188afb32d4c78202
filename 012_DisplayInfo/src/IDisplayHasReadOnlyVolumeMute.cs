/*
 * Reports whether volume is muted as a bool marked with DisplayProperty.
 */
namespace DisplayInfo {
    public interface IDisplayHasReadOnlyVolumeMute : IDisplay
    {
        [DisplayProperty]
        bool IsVolumeMuted { get; }
    }
}
