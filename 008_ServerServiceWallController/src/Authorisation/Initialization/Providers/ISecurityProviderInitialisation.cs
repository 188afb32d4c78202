/*
 * Contract for adding the server providers to security in one call.
 */
namespace Server.Service.WallController.Authorisation.Initialization.Providers
{
	public interface ISecurityProviderInitialisation
	{
		void AddServerProviders();
	}
}
