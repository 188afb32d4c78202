/*
 * Source for an application: file path, arguments as one string, Base64 icon text and window
 * title.
 */
namespace Shared.Data.Models.Sources
{
    public class ApplicationSource : SourceBase
    {
        public string CommandLineArguments { get; set; }
        public string Filepath { get; set; }
        public string ApplicationIconBase64 { get; set; }
        public string WindowTitle { get; set; }
    }
}
