/*
 * Base sensor contract giving every sensor a name and an alarm state.
 */
namespace DisplayInfo {
    public interface ISensor {
        string Name { get; }

        AlarmState AlarmState { get; }
    }
}
