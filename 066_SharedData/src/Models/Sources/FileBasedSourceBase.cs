/*
 * Base for sources that add a single file path to SourceBase.
 */
namespace Shared.Data.Models.Sources
{
    public abstract class FileBasedSourceBase : SourceBase
    {
        public string Filepath { get; set; }
    }
}
