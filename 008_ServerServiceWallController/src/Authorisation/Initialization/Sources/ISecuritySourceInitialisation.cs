/*
 * Contract for adding sources to security, either all at once or one source definition at a time.
 */
using Server.Domain.Models.Sources.Definitions;

namespace Server.Service.WallController.Authorisation.Initialization.Sources
{
	public interface ISecuritySourceInitialisation
	{
		void AddSources();
		void AddSource(ISourceDefinition sourceDefinition);
	}
}
