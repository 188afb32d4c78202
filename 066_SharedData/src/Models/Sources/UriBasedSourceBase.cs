/*
 * Base for sources that add a URI and a read-only flag.
 */
namespace Shared.Data.Models.Sources
{
    public abstract class UriBasedSourceBase : SourceBase
    {
        public System.Uri Uri { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
