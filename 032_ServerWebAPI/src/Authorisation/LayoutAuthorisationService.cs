/*
 * Gates layout operations behind URM. When the security status service reports URM active, each
 * operation builds a request carrying a user principal name and hands it to
 * IAuthorisationService.AuthoriseActivity. When URM is inactive, every method returns without
 * checking, and the list filter passes its input through. The URM flag and DNS host name are each
 * read once, on first use, and then cached for the instance's lifetime.
 * CreateSecurityEntityForLayout registers a new layout under the "Layouts" permission group,
 * stamped with this server's wall name, port and host name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Network;
using Server.Core.Interface.Services;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests;
using Server.Service.WallController.Authorisation.Authorisers.Layouts.Responses;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.SecurityService;
using Server.WebAPI.Interface.Authorisation;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using Shared.Licensing.Interface.Services;

namespace Server.WebAPI.Authorisation
{
    public class LayoutAuthorisationService : ILayoutAuthorisationService
    {
        /// <summary>
        /// Selects which request subtype AuthoriseLayoutActivity builds; each of the four public
        /// authorise methods maps to one value.
        /// </summary>
        private enum LayoutActivity
        {
            Create,
            Delete,
            Open,
            Update
        }

        private readonly IAuthorisationService authorisationService;
        private readonly ISecurityAdminService securityAdminService;
        private readonly IServerIdentityService serverIdentityService;
        private readonly IUserPrincipalProxy userPrincipalProxy;
        /// <summary>
        /// Evaluated once on first access, so a URM status change after that is not seen by this
        /// instance.
        /// </summary>
        private readonly Lazy<bool> urmActive;
        private readonly Lazy<string> hostName;

        public LayoutAuthorisationService(IAuthorisationService authorisationService, 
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
            // Both lambdas are deferred, so constructing the service does not touch DNS or the
            // security status service.
            this.hostName = new Lazy<string>(() => dnsHostNameWrapper.HostName);
            this.urmActive = new Lazy<bool>(() => securityStatusService.IsUrmActive);
        }
        
        /// <summary>
        /// Returns the input unchanged when URM is inactive; otherwise AuthorisedLayouts from the
        /// ListLayoutsResponse becomes the result.
        /// </summary>
        public IEnumerable<Layout> ApplyLayoutsSecurityFilter(string userPrincipalName, IEnumerable<Layout> layouts)
        {
            if (!urmActive.Value)
            {
                return layouts;
            }

            var request = new ListLayoutsRequest(userPrincipalName, layouts);
            // The as cast turns a response of any other type into null, which the guard below then
            // receives.
            var authorisedLayoutsData = this.authorisationService.AuthoriseActivity(request) as ListLayoutsResponse;

            ValueGuard.ThrowIfNull(authorisedLayoutsData, nameof(authorisedLayoutsData));

            return authorisedLayoutsData?.AuthorisedLayouts;
        }

        public void AuthoriseAddLayout()
        {
            AuthoriseLayoutActivity(LayoutActivity.Create, "field unused");
        }

        public void AuthoriseDeleteLayout(string layoutName)
        {
           AuthoriseLayoutActivity(LayoutActivity.Delete, layoutName);
        }

        public void AuthoriseOpenLayout(string layoutName)
        {
            AuthoriseLayoutActivity(LayoutActivity.Open, layoutName);
        }

        public void AuthoriseUpdateLayout(string layoutName)
        {
            AuthoriseLayoutActivity(LayoutActivity.Update, layoutName);
        }

        /// <summary>
        /// Shared body for the four public authorise methods. The request always names the current
        /// user from userPrincipalProxy, not a passed-in user. Example:
        /// AuthoriseDeleteLayout("Ops") becomes DeleteLayoutRequest(currentUser, "Ops").
        /// </summary>
        private void AuthoriseLayoutActivity(LayoutActivity layoutActivity, string layoutName)
        {
            if (!urmActive.Value)
            {
                return;
            }

            LayoutRequestBase layoutRequest;
            var primaryUser = userPrincipalProxy.GetCurrentUserPrincipalName();

            switch (layoutActivity)
            {
                case LayoutActivity.Create:
                    layoutRequest = new CreateLayoutRequest(primaryUser, layoutName);
                    break;
                case LayoutActivity.Delete:
                    layoutRequest = new DeleteLayoutRequest(primaryUser, layoutName);
                    break;
                case LayoutActivity.Open:
                    layoutRequest = new OpenLayoutRequest(primaryUser, layoutName);
                    break;
                case LayoutActivity.Update:
                    layoutRequest = new UpdateLayoutRequest(primaryUser, layoutName);
                    break;
                // Reached only if an integer outside the enum is cast to LayoutActivity.
                default:
                    throw new ArgumentOutOfRangeException(nameof(layoutActivity), layoutActivity, null);
            }

            // The return value is ignored, so a refusal has effect only if AuthoriseActivity
            // throws.
            authorisationService.AuthoriseActivity(layoutRequest);
        }

        public void CreateSecurityEntityForLayout(Layout layout)
        {
            // The guard runs before the URM check, so a null layout reaches it even when URM is
            // inactive.
            ValueGuard.ThrowIfNull(layout, nameof(layout));

            if (!urmActive.Value)
            {
                return;
            }

            var securityGroups = securityAdminService.GetAllPermissionGroupNames();
            // FirstOrDefault yields null when no group is named "Layouts", and that null is passed
            // on to AddSecurableEntity.
            var layoutSecurityGroup = securityGroups.FirstOrDefault(group => group.Name == "Layouts");

            // Name and Translation both take the layout name; the wall port is stored as text.
            var securityEntity = new SecurityEntityDto(layout.Name, SecurityEntityTypes.Layout)
            {
                WallName = serverIdentityService.ServerIdentity.WallName,
                WallPortNumber = serverIdentityService.ServerIdentity.WallPort.ToString(),
                Translation = layout.Name,
                ServerName = hostName.Value
            };

            securityAdminService.AddSecurableEntity(securityEntity, layoutSecurityGroup);
        }
    }
}
