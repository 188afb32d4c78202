/*
 * Contract for template security: filtering a template list for a user principal name, authorising
 * add, delete and update, and registering a template as a securable entity.
 */
using System.Collections.Generic;
using Server.Domain.Models.Templates;

namespace Server.WebAPI.Authorisation
{
    public interface ITemplateAuthorisationService
    {
        IEnumerable<Template> ApplyTemplatesSecurityFilter(string userPrincipalName, List<Template> templates);
        void AuthoriseAddTemplate();
        void AuthoriseDeleteTemplate(string templateName);
        void AuthoriseUpdateTemplate(string templateName);
        void CreateSecurityEntityForTemplate(Template template);
    }
}
