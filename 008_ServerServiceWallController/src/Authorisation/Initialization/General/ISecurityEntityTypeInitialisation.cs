/*
 * Contract for a single initialisation step for security entity types.
 */
namespace Server.Service.WallController.Authorisation.Initialization.General
{
	public interface ISecurityEntityTypeInitialisation
	{
		void Initialise();
	}
}
