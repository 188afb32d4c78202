/*
 * Pairs a layout file's IFileInfo with its layout XML, both settable.
 */
using SystemInterface.IO;

namespace Client.WallController.Layouts.Models
{
    public interface ILocalLayoutFile
    {
        IFileInfo File { get; set; }
        string LayoutXml { get; set; }
    }
}
