/*
 * Provider request fixed to the "EditSource" activity, which ProviderAuthoriser maps to the
 * edit-source refusal notification.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Providers.Requests
{
    using global::Core.Utility;

    using Server.Service.WallController.Interface.Authorisation.Authorisers.Providers.Requests;

    public class EditProviderSourceRequest : ProviderAuthorisationRequest
    {
        #region Constructors and Destructors

        public EditProviderSourceRequest(string userPrincipalName, string providerName)
            : base("EditSource", userPrincipalName, providerName)
        {
            // This runs after the base constructor, so a blank provider name has already reached
            // the base before this throws.
            ValueGuard.ThrowIfNullEmptyOrWhitespace(providerName, "providerName");
        }

        #endregion
    }
}
