/*
 * Declares layout writing: updating an existing LocalLayoutDto, returning the default layout
 * folder, and writing XML to a save location with a bool result.
 */
using Client.ServiceReference.WebAPI.WallServer;
using SystemInterface.IO;

namespace Client.WallController.Layouts.Interfaces
{
    public interface ILocalLayoutWriter
    {
        void UpdateExistingLocalLayout(LocalLayoutDto layout);
        IDirectoryInfo GetMyDocumentsDefaultLayoutFolderLocation();
        bool WriteToKnownDirectory(string xml, string saveLocation);
    }
}
