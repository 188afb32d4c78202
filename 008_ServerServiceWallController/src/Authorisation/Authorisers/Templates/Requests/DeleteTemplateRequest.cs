/*
 * Request for the "Delete" activity; TemplateAuthoriser checks the user's permission named after
 * this template.
 */
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Requests
{
    public class DeleteTemplateRequest : SingleTemplateRequest
    {
        public DeleteTemplateRequest(string userPrincipalName, Template template) : base("Delete", userPrincipalName, template)
        {
        }
    }
}
