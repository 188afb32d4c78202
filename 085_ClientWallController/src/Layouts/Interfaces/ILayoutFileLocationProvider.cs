/*
 * Declares a single method that returns the default layout folder location as an IDirectoryInfo.
 */
using SystemInterface.IO;

namespace Client.WallController.Layouts.Interfaces
{
    public interface ILayoutFileLocationProvider
    {
        IDirectoryInfo GetMyDocumentsDefaultLayoutFolderLocation();
    }
}
