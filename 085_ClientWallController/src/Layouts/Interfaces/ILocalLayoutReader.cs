/*
 * Declares reads of layout text, either through a dialog that also returns the chosen path or from
 * a given path.
 */
namespace Client.WallController.Layouts.Interfaces
{
    public interface ILocalLayoutReader
    {
        string ReadWithDialog(string filenameDefault, out string filePath);
        string ReadXmlFromPath(string filePath);
    }
}
