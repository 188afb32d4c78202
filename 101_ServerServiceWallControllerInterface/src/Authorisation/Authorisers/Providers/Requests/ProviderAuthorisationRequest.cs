namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Providers.Requests
{
    public abstract class ProviderAuthorisationRequest : AuthorisationRequest
    {
        protected ProviderAuthorisationRequest(string activityName, string userPrincipalName, string providerName)
            : base(activityName, userPrincipalName)
        {
            this.ProviderName = providerName;
        }

        public string ProviderName { get; }
    }
}
