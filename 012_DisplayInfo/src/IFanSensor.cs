/*
 * A sensor for a fan that reports whether it spins; Rpm is nullable, so it may carry no value.
 */
namespace DisplayInfo {
    public interface IFanSensor : ISensor {
        bool IsSpinning { get; }
        float? Rpm { get; }
    }
}
