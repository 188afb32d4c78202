// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    /// <summary>Passes <see cref="IFileInfo"/> through to a System.IO.FileInfo.</summary>
    public class FileInfoWrap : IFileInfo
    {
        private readonly FileInfo fileInfo;

        public FileInfoWrap(string fileName)
            : this(new FileInfo(fileName))
        {
        }

        public FileInfoWrap(FileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }

        public string FullName => this.fileInfo.FullName;

        public string Name => this.fileInfo.Name;

        public string Extension => this.fileInfo.Extension;

        public bool Exists => this.fileInfo.Exists;

        public IDirectoryInfo Directory => this.fileInfo.Directory == null ? null : new DirectoryInfoWrap(this.fileInfo.Directory);

        public void Delete()
        {
            this.fileInfo.Delete();
        }

        public void MoveTo(string destFileName)
        {
            this.fileInfo.MoveTo(destFileName);
        }

        public FileStream Open(FileMode mode, FileAccess access, FileShare share)
        {
            return this.fileInfo.Open(mode, access, share);
        }
    }
}
