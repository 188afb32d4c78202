/*
 * Authorisation request for the "Apply" activity; TemplateAuthoriser checks the user's permission
 * named after this template.
 */
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Requests
{
    public class ApplyTemplateRequest : SingleTemplateRequest
    {
        public ApplyTemplateRequest(Template template, string userPrincipalName) : base("Apply", userPrincipalName, template)
        {
        }
    }
}
