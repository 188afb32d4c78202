/*
 * Request for the "Create" activity, which TemplateAuthoriser checks against the "Creation"
 * group's "Template" permission rather than this template's name.
 */
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Requests
{
    public class CreateTemplateRequest : SingleTemplateRequest
    {
        public CreateTemplateRequest(string userPrincipalName, Template template) : base("Create", userPrincipalName, template)
        {
        }
    }
}
