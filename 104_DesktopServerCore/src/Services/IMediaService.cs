using System.IO;
using System.Threading.Tasks;

namespace DesktopServer.Core.Services
{
    public interface IMediaService
    {
        DirectoryInfo GlobalSourceLibraryPath { get; }

        Task InitialiseAsync();
    }
}
