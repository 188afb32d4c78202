/*
 * Carries a list of templates under the "View" activity; TemplateAuthoriser returns only those the
 * user may view.
 */
using System.Collections.Generic;
using Core.Utility;
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Requests
{
    public class ListTemplateRequest : TemplateAuthorisationRequest
    {
        public ListTemplateRequest(List<Template> templates, string userPrincipalName) : base("View", userPrincipalName)
        {
            // A null list is rejected here, so the authoriser can loop over it without a check; an
            // empty list is accepted.
            ValueGuard.ThrowIfNull(templates, nameof(templates));

            this.Templates = templates;
        }

        public List<Template> Templates { get; }
    }
}
