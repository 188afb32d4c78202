/*
 * Source wrapping one QuantSourceWindow description, null until set.
 */
namespace Shared.Data.Models.Sources
{
    public class QuantSource : SourceBase
    {
        public QuantSourceWindow QuantSourceWindow { get; set; }
    }
}
