/*
 * Adds a parameterless Save operation to a display that supports it.
 */
namespace DisplayInfo {
    public interface IDisplayHasSaveFunction : IDisplay 
    {
        void Save();
    }
}
