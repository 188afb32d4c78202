namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Requests
{
    public abstract class SourceAuthorisationRequest : AuthorisationRequest
    {
        protected SourceAuthorisationRequest(string activityName, string userPrincipalName)
            : base(activityName, userPrincipalName)
        {
        }
    }
}
