/*
 * File-based source adding nothing to FileBasedSourceBase's file path.
 */
namespace Shared.Data.Models.Sources
{
    public class AccSource : FileBasedSourceBase
    {
    }
}
