/*
 * Kinds of change to a source: created, deleted, changed or renamed.
 */
namespace Core.Utility
{
	public enum SourceChangeType
	{
		Created,
		Deleted,
		Changed,
		Renamed
	}
}
