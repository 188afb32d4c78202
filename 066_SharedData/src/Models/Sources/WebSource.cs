/*
 * URI source storing its browser control as an int, not as BrowserControlType.
 */
namespace Shared.Data.Models.Sources
{
    public class WebSource : UriBasedSourceBase
    {
        public int BrowserControlType { get; set; }
    }
}
