/*
 * Contract reporting through IsUrmEnabled whether Urm is enabled.
 */
namespace Core.Utility
{
	public interface IUrmRegistryStatusQuery
	{
		bool IsUrmEnabled();
	}
}
