/*
 * Source request for closing every window; it carries only the user and reuses the "Manipulate"
 * activity, so SourceAuthoriser checks each window's source.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Sources.Requests
{
    using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Requests;

    public class CloseAllWindowsRequest : SourceAuthorisationRequest
    {
        public CloseAllWindowsRequest(string userPrincipalName) :
            base("Manipulate", userPrincipalName)
        {
        }
    }
}
