// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
using System.IO;

namespace SystemInterface.IO
{
    /// <summary>A file on disk, as System.IO.FileInfo.</summary>
    public interface IFileInfo
    {
        string FullName { get; }

        string Name { get; }

        string Extension { get; }

        bool Exists { get; }

        IDirectoryInfo Directory { get; }

        void Delete();

        void MoveTo(string destFileName);

        FileStream Open(FileMode mode, FileAccess access, FileShare share);
    }
}
