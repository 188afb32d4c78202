/*
 * Contract for adding the layouts to security in one call.
 */
namespace Server.Service.WallController.Authorisation.Initialization.Layouts
{
	public interface ISecurityLayoutInitialisation
	{
		void AddLayouts();
	}
}
