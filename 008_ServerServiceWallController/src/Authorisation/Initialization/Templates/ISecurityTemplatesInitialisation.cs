/*
 * Contract for adding the templates to security in one call.
 */
namespace Server.Service.WallController.Authorisation.Initialization.Templates
{
	public interface ISecurityTemplatesInitialisation
	{
		void AddTemplates();
	}
}
