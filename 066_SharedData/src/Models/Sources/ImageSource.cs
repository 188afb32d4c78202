/*
 * File-based source with no members beyond FileBasedSourceBase.
 */
namespace Shared.Data.Models.Sources
{
    public class ImageSource : FileBasedSourceBase
    {
    }
}
