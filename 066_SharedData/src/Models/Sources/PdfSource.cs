/*
 * File-based source with nothing beyond the inherited file path.
 */
namespace Shared.Data.Models.Sources
{
    public class PdfSource : FileBasedSourceBase
    {
    }
}
