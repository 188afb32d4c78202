/*
 * Gates template listing, creation, deletion and update behind URM, in the same shape as the
 * layout and source services. When the cached URM flag is false, every method returns without
 * contacting the authorisation service. When it is true, add, delete and update each wrap the
 * template name in a Template object, build the matching request for the current user and pass it
 * to IAuthorisationService.AuthoriseActivity. CreateSecurityEntityForTemplate registers a new
 * template under the "Templates" permission group with this server's wall and host details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Core.Utility.Network;
using Server.Core.Interface.Services;
using Server.Domain.Models.Templates;
using Server.Service.WallController.Authorisation.Authorisers.Templates.Requests;
using Server.Service.WallController.Authorisation.Authorisers.Templates.Responses;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.SecurityService;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using Shared.Licensing.Interface.Services;

namespace Server.WebAPI.Authorisation
{
    public class TemplateAuthorisationService : ITemplateAuthorisationService
    {
        /// <summary>
        /// Picks the SingleTemplateRequest subtype built by AuthoriseTemplateActivity.
        /// </summary>
        private enum TemplateActivity
        {
            Create,
            Delete,
            Update
        }
        
        private readonly IAuthorisationService authorisationService;
        private readonly ISecurityAdminService securityAdminService;
        private readonly IServerIdentityService serverIdentityService;
        private readonly IUserPrincipalProxy userPrincipalProxy;
        /// <summary>
        /// Evaluated once, on first use, and then cached for the service's lifetime.
        /// </summary>
        private readonly Lazy<bool> urmActive;
        private readonly Lazy<string> hostName;

        public TemplateAuthorisationService(IAuthorisationService authorisationService, 
                                            IDnsHostNameWrapper dnsHostNameWrapper,
                                            ISecurityAdminService securityAdminService,
                                            ISecurityStatusService securityStatusService,
                                            IServerIdentityService serverIdentityService,
                                            IUserPrincipalProxy userPrincipalProxy)
        {
            this.authorisationService = authorisationService;
            this.securityAdminService = securityAdminService;
            this.serverIdentityService = serverIdentityService;
            this.userPrincipalProxy = userPrincipalProxy;
            this.hostName = new Lazy<string>(() => dnsHostNameWrapper.HostName);
            this.urmActive = new Lazy<bool>(() => securityStatusService.IsUrmActive);
        }
        
        /// <summary>
        /// Returns the given list as is when URM is inactive. Otherwise the response must be a
        /// TemplateAuthorisationResponse, whose Templates becomes the result; any other outcome
        /// throws InvalidOperationException. ListTemplateRequest takes the templates before the
        /// user name.
        /// </summary>
        public IEnumerable<Template> ApplyTemplatesSecurityFilter(string userPrincipalName, List<Template> templates)
        {
            if (!urmActive.Value)
            {
                return templates;
            }
            
            var request = new ListTemplateRequest(templates, userPrincipalName);
            var result = authorisationService.AuthoriseActivity(request) as TemplateAuthorisationResponse;

            if (result != null)
            {
                return result.Templates;
            }

            throw new InvalidOperationException("Templates authorisation failed");

        }
        
        /// <summary>
        /// The method takes no name, so the request carries a newly constructed Template with
        /// default properties.
        /// </summary>
        public void AuthoriseAddTemplate()
        {
            AuthoriseTemplateActivity(TemplateActivity.Create, new Template());
            
        }
        
        /// <summary>
        /// Only Name is set on the Template passed on; the Delete and Update requests carry no
        /// other template data.
        /// </summary>
        public void AuthoriseDeleteTemplate(string templateName)
        {
            AuthoriseTemplateActivity(TemplateActivity.Delete, new Template{Name = templateName});
        }
        
        public void AuthoriseUpdateTemplate(string templateName)
        {
            AuthoriseTemplateActivity(TemplateActivity.Update, new Template{Name = templateName});
        }
        
        /// <summary>
        /// Shared body for add, delete and update. The user is always the current principal from
        /// userPrincipalProxy. Example: AuthoriseUpdateTemplate("Daily") yields
        /// EditTemplateRequest(currentUser, Template{Name = "Daily"}).
        /// </summary>
        private void AuthoriseTemplateActivity(TemplateActivity templateActivity, Template template)
        {
            // Never null from the three public callers, since each passes a new Template.
            ValueGuard.ThrowIfNull(template, nameof(template));

            if (!urmActive.Value)
            {
                return;
            }

            SingleTemplateRequest templateRequest;
            var primaryUser = userPrincipalProxy.GetCurrentUserPrincipalName();

            switch (templateActivity)
            {
                case TemplateActivity.Create:
                    templateRequest = new CreateTemplateRequest(primaryUser, template);
                    break;
                case TemplateActivity.Delete:
                    templateRequest = new DeleteTemplateRequest(primaryUser, template);
                    break;
                case TemplateActivity.Update:
                    templateRequest = new EditTemplateRequest(primaryUser, template);
                    break;
                // Reached only through a cast integer outside TemplateActivity.
                default:
                    throw new ArgumentOutOfRangeException($"{nameof(templateRequest)}");
            }

            // The response is discarded; a refusal takes effect only if AuthoriseActivity throws.
            authorisationService.AuthoriseActivity(templateRequest);
        }
        
        public void CreateSecurityEntityForTemplate(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            if (!urmActive.Value)
            {
                return;
            }

            var securityGroups = securityAdminService.GetAllPermissionGroupNames();
            // Null when no group is named "Templates"; that null goes straight to
            // AddSecurableEntity.
            var templateSecurityGroup = securityGroups.FirstOrDefault(group => group.Name == "Templates");

            // The template name fills both the entity name and Translation; the wall port is
            // stored as a string.
            var securityEntity = new SecurityEntityDto(template.Name, SecurityEntityTypes.Template)
            {
                WallName = serverIdentityService.ServerIdentity.WallName,
                WallPortNumber = serverIdentityService.ServerIdentity.WallPort.ToString(),
                Translation = template.Name,
                ServerName = hostName.Value
            };

            securityAdminService.AddSecurableEntity(securityEntity, templateSecurityGroup);
        }
    }
}
