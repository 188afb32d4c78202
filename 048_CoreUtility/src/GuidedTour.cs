/*
 * Identifies guided tours; DefaultStory is the only member, valued 0.
 */
namespace Core.Utility
{
	public enum GuidedTour
	{
		DefaultStory
	}
}
