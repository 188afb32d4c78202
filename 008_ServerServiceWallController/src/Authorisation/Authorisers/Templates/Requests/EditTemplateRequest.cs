/*
 * Request for the "Edit" activity, checked like Apply and Delete against the permission named
 * after this template.
 */
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Requests
{
    public class EditTemplateRequest : SingleTemplateRequest
    {
        public EditTemplateRequest(string userPrincipalName, Template template) : base("Edit", userPrincipalName, template)
        {
        }
    }
}
