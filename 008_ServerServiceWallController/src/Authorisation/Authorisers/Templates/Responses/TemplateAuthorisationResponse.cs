/*
 * Result of a "View" check, holding the templates the user may see. The constructor copies the
 * given list, so adding to or removing from the caller's list afterwards does not change this one.
 */
using System.Collections.Generic;
using Core.Utility;
using Server.Domain.Models.Templates;
using Server.Service.WallController.Interface.Authorisation;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Responses
{
    public class TemplateAuthorisationResponse : AuthorisationResponse
    {
        public TemplateAuthorisationResponse(List<Template> templates)
        {
            ValueGuard.ThrowIfNull(templates, nameof(templates));

            this.Templates = new List<Template>(templates);
        }

        public List<Template> Templates { get; }
    }
}
