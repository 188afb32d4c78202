// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
namespace SystemInterface.IO
{
    /// <summary>A directory on disk, as System.IO.DirectoryInfo.</summary>
    public interface IDirectoryInfo
    {
        string FullName { get; }

        string Name { get; }

        bool Exists { get; }

        void Create();

        IFileInfo[] GetFiles();

        IFileInfo[] GetFiles(string searchPattern);
    }
}
