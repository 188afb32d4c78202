/*
 * Exposes paths to two server files and two directories through SystemInterface.IO file and
 * directory abstractions.
 */
using SystemInterface.IO;

namespace DesktopServer.Core.Interface.Services
{
    public interface IComponentPathHelper
    {
        SystemInterface.IO.IFileInfo SecurityServerPath { get; }
        SystemInterface.IO.IFileInfo WallServerPath { get; }
        IDirectoryInfo ProgramDataDirectory { get; }
        IDirectoryInfo GlobalMediaDirectory { get; }
    }
}
