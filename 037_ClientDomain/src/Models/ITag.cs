/*
 * Read-only tag contract with a name and location flag; Tag implements it.
 */
namespace Client.Domain.Models
{
    public interface ITag
    {
        string Name { get; }

        bool IsLocationTag { get; }
    }
}
