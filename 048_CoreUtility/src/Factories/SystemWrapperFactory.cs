/*
 * Creates SystemWrapper directory-info objects for a path, so callers work with the IDirectoryInfo
 * interface instead of System.IO directly.
 */
namespace Core.Utility.Factories
{
    using Core.Utility.Abstractions;

    public class SystemWrapperFactory : ISystemWrapperFactory
    {
        public SystemInterface.IO.IDirectoryInfo CreateDirectoryInfo(string filepath)
        {
            return new SystemWrapper.IO.DirectoryInfoWrap(filepath);
        }
    }
}
