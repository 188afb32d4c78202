/*
 * Answers a yes-or-no access check for a single activity query.
 */
using SecurityInfrastructure.Entities;

namespace Security.Service.InternalServices
{
	public interface IAuthorisationService
	{
		bool UserHasAccessToActivity(AuthorisationQueryDto authorisationQueryDto);
	}
}
