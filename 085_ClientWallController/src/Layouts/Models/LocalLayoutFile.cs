/*
 * Plain holder pairing a layout file with the XML text read from it.
 */
using SystemInterface.IO;

namespace Client.WallController.Layouts.Models
{
    public class LocalLayoutFile : ILocalLayoutFile
    {
        public IFileInfo File { get; set; }
        public string LayoutXml { get; set; }
    }
}
