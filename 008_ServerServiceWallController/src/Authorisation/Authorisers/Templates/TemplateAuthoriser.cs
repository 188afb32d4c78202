/*
 * Decides whether a user may view, apply, create, edit or delete templates. A request passes
 * CanAuthorise if it is any TemplateAuthorisationRequest. AuthoriseActivity then switches on its
 * activity name and requires the matching request subtype. "View" filters the list one template at
 * a time and never throws for denial. The other four activities either return an empty
 * AuthorisationResponse or throw UnauthorisedActivityException. Every check goes through
 * HasAccessToActivity, which sends one query per check to the security admin service. The query
 * carries this host's DNS name, captured once in the constructor, and the server's wall name, read
 * on each call.
 */
using System;
using Core.Utility;
using Core.Utility.Network;
using Server.Core.Interface.Services;
using Server.Domain.Models.Templates;
using Server.Service.WallController.Authorisation.Authorisers.Templates.Requests;
using Server.Service.WallController.Authorisation.Authorisers.Templates.Responses;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.Service.WallController.SecurityService;
using SecurityInfrastructure.Entities;

namespace Server.Service.WallController.Authorisation.Authorisers.Templates
{
    public class TemplateAuthoriser : IAuthoriser
    {
        /// <summary>
        /// Header and body ids passed with each UnauthorisedActivityException, alongside a default
        /// message, one set per denied activity.
        /// </summary>
        private static readonly string CannotApplyTemplateNotificationHeaderId = "0037";
        private static readonly string CannotApplyTemplateNotificationBodyId = "0038";
        private static readonly string CannotApplyTemplateDefaultMessage = "User is not permitted to apply template";

        private static readonly string CannotCreateHeaderId = "0039";
        private static readonly string CannotCreateBodyId = "0040";
        private static readonly string CannotCreateDefaultMessage = "User is not permitted to create templates";

        private static readonly string CannotEditHeaderId = "0041";
        private static readonly string CannotEditBodyId = "0042";
        private static readonly string CannotEditDefaultMessage = "User is not permitted to edit templates";

        private static readonly string CannotDeleteTemplateNotificationHeaderId = "0043";
        private static readonly string CannotDeleteTemplateNotificationBodyId = "0044";
        private static readonly string CannotDeleteTemplateDefaultMessage = "User is not permitted to delete template";

        /// <summary>
        /// Group and permission names used in queries: "Templates" with the template's own name for
        /// existing templates, and "Creation" with "Template" for creating one.
        /// </summary>
        private static readonly string TemplatesName = "Templates";
        private static readonly string TemplateName = "Template";
        private static readonly string CreationName = "Creation";

        private static readonly string ArgumentNotOfType = "The argument was not of type";
        private static readonly string InvalidTemplateOperation = "is not a known template operation.";

        private readonly ISecurityAdminService securityService;
        private readonly IServerIdentityService serverIdentityService;
        
        /// <summary>
        /// Host name read once from the DNS wrapper at construction; a later host name change is
        /// not picked up.
        /// </summary>
        private readonly string machineName;

        public TemplateAuthoriser(ISecurityAdminService securityService, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dnsProxy)
        {
            ValueGuard.ThrowIfNull(securityService, nameof(securityService));
            ValueGuard.ThrowIfNull(serverIdentityService, nameof(serverIdentityService));
            ValueGuard.ThrowIfNull(dnsProxy, nameof(dnsProxy));

            this.securityService = securityService;
            this.serverIdentityService = serverIdentityService;

            this.machineName = dnsProxy.HostName;
        }

        public string Name => TemplatesName;

        /// <summary>
        /// Only the request's type is tested here; an unknown activity name still passes and fails
        /// later in AuthoriseActivity.
        /// </summary>
        public bool CanAuthorise(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, nameof(authorisationRequest));

            return authorisationRequest is TemplateAuthorisationRequest;
        }

        /// <summary>
        /// Example: new TemplateAuthorisationRequest("Apply", upn) passes CanAuthorise, reaches the
        /// "Apply" case, fails the cast and gets ArgumentException. The activity name and subtype
        /// must agree.
        /// </summary>
        public AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, nameof(authorisationRequest));

            var templateAuthorisationRequest = authorisationRequest as TemplateAuthorisationRequest;

            // ThrowArgumentNotOfTypeException always throws, so execution never continues past a
            // failed cast with a null variable.
            if (templateAuthorisationRequest == null)
            {
                ThrowArgumentNotOfTypeException(typeof(TemplateAuthorisationRequest), nameof(authorisationRequest));
            }

            // The switch keys on the name each request subclass passes to its base, such as "View"
            // from ListTemplateRequest.
            switch (authorisationRequest.ActivityName)
            {
                case "View":
                    var listTemplateRequest = templateAuthorisationRequest as ListTemplateRequest;
                    
                    if (listTemplateRequest == null)
                    {
                        ThrowArgumentNotOfTypeException(typeof(ListTemplateRequest), nameof(listTemplateRequest));
                    }

                    // A denied template is just left out, so a user with no view rights gets an
                    // empty response rather than an exception.
                    var authorisedTemplates = RemoveUnauthorisedTemplates(listTemplateRequest);

                    return new TemplateAuthorisationResponse(authorisedTemplates);

                case "Apply":
                    var applyTemplateRequest = templateAuthorisationRequest as ApplyTemplateRequest;

                    if (applyTemplateRequest == null)
                    {
                        ThrowArgumentNotOfTypeException(typeof(ApplyTemplateRequest), nameof(applyTemplateRequest));
                    }

                    // This calls the private overload taking SingleTemplateRequest, not this
                    // public method; overload resolution picks the more specific parameter type.
                    if (AuthoriseActivity(applyTemplateRequest))
                    {
                        return new AuthorisationResponse();
                    }
                    
                    // Reached when HasAccessToActivity returns false, including when the user
                    // principal name is null or empty.
                    throw new UnauthorisedActivityException(CannotApplyTemplateDefaultMessage, CannotApplyTemplateNotificationHeaderId, CannotApplyTemplateNotificationBodyId);

                case "Create":
                    var createTemplateRequest = templateAuthorisationRequest as CreateTemplateRequest;

                    if (createTemplateRequest == null)
                    {
                        ThrowArgumentNotOfTypeException(typeof(CreateTemplateRequest), nameof(CreateTemplateRequest));
                    }

                    // Creation has no template name to check, so it uses the fixed "Creation"
                    // group and "Template" permission.
                    if (AuthoriseCreationActivity(createTemplateRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotCreateDefaultMessage, CannotCreateHeaderId, CannotCreateBodyId);

                case "Edit":
                    var editTemplateRequest = templateAuthorisationRequest as EditTemplateRequest;

                    if (editTemplateRequest == null)
                    {
                        ThrowArgumentNotOfTypeException(typeof(EditTemplateRequest), nameof(EditTemplateRequest));
                    }

                    if (AuthoriseActivity(editTemplateRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotEditDefaultMessage, CannotEditHeaderId, CannotEditBodyId);

                case "Delete":
                    var deleteTemplateRequest = templateAuthorisationRequest as DeleteTemplateRequest;

                    if (deleteTemplateRequest == null)
                    {
                        ThrowArgumentNotOfTypeException(typeof(DeleteTemplateRequest), nameof(DeleteTemplateRequest));
                    }

                    if (AuthoriseActivity(deleteTemplateRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotDeleteTemplateDefaultMessage, CannotDeleteTemplateNotificationHeaderId, CannotDeleteTemplateNotificationBodyId);

                // Example: a request named "Rename" lands here and throws
                // InvalidOperationException with the message "\"Rename\" is not a known template
                // operation.".
                default:
                    throw new InvalidOperationException("\"" + authorisationRequest.ActivityName + "\" " + InvalidTemplateOperation);
            }
        }

        /// <summary>
        /// The message ends with the expected type's full name, and the second argument becomes the
        /// exception's ParamName.
        /// </summary>
        private void ThrowArgumentNotOfTypeException(Type requestType, string argumentName)
        {
            throw new ArgumentException($"{ArgumentNotOfType} {requestType}", argumentName);
        }

        /// <summary>
        /// Output keeps the input order. With no user principal name it returns an empty list
        /// without querying the security service. Otherwise it makes one service call per template.
        /// </summary>
        private System.Collections.Generic.List<Template> RemoveUnauthorisedTemplates(ListTemplateRequest listTemplateRequest)
        {
            string userPrincipalName = listTemplateRequest.UserPrincipalName;

            var authorisedTemplates = new System.Collections.Generic.List<Template>();

            if (string.IsNullOrEmpty(userPrincipalName))
            {
                return authorisedTemplates;
            }

            foreach (var template in listTemplateRequest.Templates)
            {
                if (HasAccessToActivity(userPrincipalName, TemplatesName, template.Name, listTemplateRequest.ActivityName))
                {
                    authorisedTemplates.Add(template);
                }
            }

            return authorisedTemplates;
        }

        /// <summary>
        /// Queries group "Creation", permission "Template" and activity "Create" for the requesting
        /// user.
        /// </summary>
        private bool AuthoriseCreationActivity(CreateTemplateRequest createTemplateRequest)
        {
            return HasAccessToActivity(
                createTemplateRequest.UserPrincipalName,
                CreationName,
                TemplateName,
                createTemplateRequest.ActivityName);
        }

        /// <summary>
        /// Used by Apply, Edit and Delete: group "Templates", permission equal to the template's
        /// Name, activity from the request.
        /// </summary>
        private bool AuthoriseActivity(SingleTemplateRequest createTemplateRequest)
        {
            return HasAccessToActivity(
                createTemplateRequest.UserPrincipalName,
                Name,
                createTemplateRequest.Template.Name,
                createTemplateRequest.ActivityName);
        }

        /// <summary>
        /// Builds one AuthorisationQueryDto and returns the security service's answer unchanged.
        /// </summary>
        private bool HasAccessToActivity(
            string userPrincipalName, 
            string groupName, 
            string permissionName, 
            string activityName)
        {
            // A missing user never reaches the security service and is simply denied.
            if (string.IsNullOrEmpty(userPrincipalName))
            {
                return false;
            }

            // MachineName is the cached DNS host name, while WallName is read from the server
            // identity each time, so it follows any change to that identity.
            var userPermission = new AuthorisationQueryDto(userPrincipalName)
            {
                ActivityName = activityName,
                GroupName = groupName,
                MachineName = machineName,
                PermissionName = permissionName,
                WallName = serverIdentityService.ServerIdentity.WallName
            };

            return securityService.GetAuthorisationForActivity(userPermission);
        }
    }
}
