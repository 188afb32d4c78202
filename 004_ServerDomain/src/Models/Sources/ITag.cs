/*
 * Defines a tag, which exposes only a read-only name.
 */
namespace Server.Domain.Models.Sources
{
	public interface ITag
	{
		string Name { get; }
	}
}
