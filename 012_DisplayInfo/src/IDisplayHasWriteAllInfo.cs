/*
 * Adds an operation that takes a file name as its only argument, for displays that support it.
 */
namespace DisplayInfo {
    public interface IDisplayHasWriteAllInfo : IDisplay 
    {
        void WriteAllInfo(string filename);
    }
}
