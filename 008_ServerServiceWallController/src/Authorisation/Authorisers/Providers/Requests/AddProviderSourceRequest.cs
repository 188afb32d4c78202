/*
 * Provider request fixed to the "AddSource" activity; ProviderAuthoriser checks that activity for
 * the provider and, on refusal, raises the add-source notification.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Providers.Requests
{
    using Server.Service.WallController.Interface.Authorisation.Authorisers.Providers.Requests;

    public class AddProviderSourceRequest : ProviderAuthorisationRequest
    {
        #region Constructors and Destructors

        public AddProviderSourceRequest(string userPrincipalName, string providerName)
            : base("AddSource", userPrincipalName, providerName)
        {
        }

        #endregion
    }
}
