/*
 * Contract for adding the creation items to security in one call.
 */
namespace Server.Service.WallController.Authorisation.Initialization.General
{
	public interface ISecurityCreationIntialisation
	{
		void AddCreationItems();
	}
}
