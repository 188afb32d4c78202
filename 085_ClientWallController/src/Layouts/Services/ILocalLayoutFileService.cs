/*
 * Declares writing layout XML to a full file path and reading it back.
 */
namespace Client.WallController.Layouts.Services
{
    public interface ILocalLayoutFileService
    {
        void WriteLayoutToFile(string fullFilePath, string xml);
        string ReadLayoutFromFile(string fullFilePath);
    }
}
