/*
 * Contract for an authoriser: it has a name, says which requests it handles, and authorises them.
 */
using Server.Service.WallController.Interface.Authorisation;

namespace Server.Service.WallController.Authorisation
{
	public interface IAuthoriser
	{
		string Name { get; }

		bool CanAuthorise(AuthorisationRequest authorisationRequest);

		AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest);
	}
}
