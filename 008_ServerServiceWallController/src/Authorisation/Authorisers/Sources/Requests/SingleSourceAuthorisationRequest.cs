/*
 * Base for source requests that name exactly one source definition; SourceAuthoriser's bool
 * overload for this type reads the definition's ProviderName and UrmIdentity.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Sources.Requests
{
    using global::Core.Utility;

    using Server.Domain.Models.Sources.Definitions;
    using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Requests;

    public abstract class SingleSourceAuthorisationRequest : SourceAuthorisationRequest
    {
        #region Constructors and Destructors

        protected SingleSourceAuthorisationRequest(
            string activityName,
            string userPrincipalName,
            ISourceDefinition sourceDefinition)
            : base(activityName, userPrincipalName)
        {
            // The definition is mandatory, so SourceAuthoriser can dereference SourceDefinition
            // without a null check of its own.
            ValueGuard.ThrowIfNull(sourceDefinition, "sourceDefinition");

            this.SourceDefinition = sourceDefinition;
        }

        #endregion

        #region Public Properties

        public ISourceDefinition SourceDefinition { get; }

        #endregion
    }
}
