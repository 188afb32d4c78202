/*
 * Contract with a single call that starts the security server.
 */
namespace Server.Service.WallController.Authorisation.SecurityService
{
	public interface ISecurityServiceBootstrapper
	{
		void StartSecurityServer();
	}
}
