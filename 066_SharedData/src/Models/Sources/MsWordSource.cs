/*
 * File-based source that only inherits the file path.
 */
namespace Shared.Data.Models.Sources
{
    public class MsWordSource : FileBasedSourceBase
    {
    }
}
