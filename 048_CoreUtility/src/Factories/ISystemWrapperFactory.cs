/*
 * Creates an IDirectoryInfo wrapper for a given path string.
 */
using SystemInterface.IO;

namespace Core.Utility.Factories
{
    public interface ISystemWrapperFactory
    {
        IDirectoryInfo CreateDirectoryInfo(string filepath);
    }
}
