/*
 * A sensor with nullable current, maximum and minimum temperatures, so any of them may carry no
 * value.
 */
namespace DisplayInfo {
    public interface ITemperatureSensor : ISensor {
        float? CurrentTemperature { get; }
        float? MaximumTemperature { get; }
        float? MinimumTemperature { get; }
    }
}
