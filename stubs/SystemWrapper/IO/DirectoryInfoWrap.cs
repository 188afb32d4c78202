// Stand-in for the SystemInterface/SystemWrapper package (not served here): only the members this project calls.
using System.IO;
using System.Linq;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    /// <summary>Passes <see cref="IDirectoryInfo"/> through to a System.IO.DirectoryInfo.</summary>
    public class DirectoryInfoWrap : IDirectoryInfo
    {
        private readonly DirectoryInfo directoryInfo;

        public DirectoryInfoWrap(string path)
            : this(new DirectoryInfo(path))
        {
        }

        public DirectoryInfoWrap(DirectoryInfo directoryInfo)
        {
            this.directoryInfo = directoryInfo;
        }

        public string FullName => this.directoryInfo.FullName;

        public string Name => this.directoryInfo.Name;

        public bool Exists => this.directoryInfo.Exists;

        public void Create()
        {
            this.directoryInfo.Create();
        }

        public IFileInfo[] GetFiles()
        {
            return this.directoryInfo.GetFiles().Select(file => (IFileInfo)new FileInfoWrap(file)).ToArray();
        }

        public IFileInfo[] GetFiles(string searchPattern)
        {
            return this.directoryInfo.GetFiles(searchPattern).Select(file => (IFileInfo)new FileInfoWrap(file)).ToArray();
        }
    }
}
