/*
 * Base for requests about one template: it passes the activity name up and rejects a null
 * template, so authorisers can read Template.Name without a check.
 */
using Core.Utility;
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates.Requests
{
    public abstract class SingleTemplateRequest : TemplateAuthorisationRequest
    {
        public SingleTemplateRequest(string activity, string userPrincipalName, Template template) : base(activity, userPrincipalName)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            this.Template = template;
        }

        public Template Template { get; private set; }
    }
}
