using Server.Service.WallController.Interface.Authorisation.Authorisers.Providers;

namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Providers.Requests
{
    public class ViewProviderAuthorisationRequest : ProviderAuthorisationRequest
    {
        public ViewProviderAuthorisationRequest(string userPrincipalName, string providerName)
            : base(ProviderActivity.View, userPrincipalName, providerName)
        {
        }
    }
}
