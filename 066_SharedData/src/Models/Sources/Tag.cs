/*
 * A tag is only its name; sources hold lists of these.
 */
namespace Shared.Data.Models.Sources
{
    public class Tag
    {
        public string Name { get; set; }
    }
}
