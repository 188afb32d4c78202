/*
 * Contract for adding this server to security and setting up its callbacks.
 */
namespace Server.Service.WallController.Authorisation.Initialization.Servers
{
	public interface ISecurityServerInitialisation
	{
		void AddServer();
		void SetupCallbacks();
	}
}
