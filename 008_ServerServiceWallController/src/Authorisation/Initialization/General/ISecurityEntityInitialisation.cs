/*
 * Contract for adding the default security entities in one call.
 */
namespace Server.Service.WallController.Authorisation.Initialization.General
{
	public interface ISecurityEntityInitialisation
	{
		void AddDefaultSecurityEntities();
	}
}
