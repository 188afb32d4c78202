/*
 * Source request for manipulating one display region; SourceAuthoriser checks the "Manipulate"
 * activity against that region's source, or against its child regions' sources.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Sources.Requests
{
    using global::Core.Utility;

    using Server.Domain.Models.Windows;
    using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Requests;

    public class ManipulateSourceRequest : SourceAuthorisationRequest
    {
        public IDisplayRegion DisplayRegion { get; private set; }

        public ManipulateSourceRequest(string userPrincipalName, IDisplayRegion displayRegion) :
            base("Manipulate", userPrincipalName)
        {
            // A region is required because SourceAuthoriser reads its id for the cache key and its
            // sources without null checks of its own.
            ValueGuard.ThrowIfNull(displayRegion, "displayRegion");
            this.DisplayRegion = displayRegion;
        }
    }
}
