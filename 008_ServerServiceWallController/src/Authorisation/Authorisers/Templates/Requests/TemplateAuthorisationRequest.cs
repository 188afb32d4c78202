/*
 * Base type that TemplateAuthoriser.CanAuthorise accepts; the authoriser then chooses its path
 * from the activity name alone.
 */
using Server.Service.WallController.Interface.Authorisation;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Requests
{
    public class TemplateAuthorisationRequest : AuthorisationRequest
    {
        public TemplateAuthorisationRequest(string activityName, string userPrincipalName) : base(activityName, userPrincipalName)
        {
        }
    }
}
