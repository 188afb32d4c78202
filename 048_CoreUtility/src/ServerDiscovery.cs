using SourceGroup = Core.Utility.CompilationTimeAttributes.Configuration.SourceGroup;
namespace Core.Utility
{
	//Note Order matters, modifying order will require resetting DB, modifying enum value for enum will require resetting DB
	public enum ServerDiscovery
	{
		[SourceGroup("Server Discovery")]
		ServiceSearchScope, DefaultSearchDurationInSeconds
	}
}
