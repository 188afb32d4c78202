/*
 * Single-source request under the "Delete" activity; SourceAuthoriser checks it against the given
 * source's provider and identity, without caching.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Sources.Requests
{
    using Server.Domain.Models.Sources.Definitions;

    public class RemoveSourceAuthorisationRequest : SingleSourceAuthorisationRequest
    {
        public RemoveSourceAuthorisationRequest(string userPrincipalName, ISourceDefinition sourceDefinition) : 
            base("Delete", userPrincipalName, sourceDefinition)
        {
        }
    }
}
