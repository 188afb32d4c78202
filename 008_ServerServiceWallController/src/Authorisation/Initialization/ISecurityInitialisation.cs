/*
 * Contract to run security initialisation and check that the security server is running.
 */
namespace Server.Service.WallController.Authorisation.Initialization
{
	public interface ISecurityInitialisation
	{
		void PerformInitialisation();

		void CheckSecurityServerRunning();
	}
}
