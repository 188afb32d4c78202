/*
 * Decides source operations by activity name, asking the security admin service about each source
 * with the source's provider name as group and its UrmIdentity as permission. AuthoriseActivity
 * sends "View" to a filter that returns only the permitted sources, and "Delete" to a
 * single-source check. "Manipulate" goes either to a check of every display window or to a cached
 * check of one display region. Refused deletes and manipulations throw
 * UnauthorisedActivityException, a wrong request subtype for the activity throws
 * ArgumentException, and an unknown or null activity throws InvalidOperationException. The machine
 * name and all dependencies are fixed at construction.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Sources
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::Core.Utility;
    using global::Core.Utility.Network;

    using Server.Core.Interface.Services;
    using Server.Domain.Models.Sources;
    using Server.Domain.Models.Sources.Definitions;
    using Server.Domain.Models.Windows;
    using Server.Service.WallController.Authorisation.Authorisers.Sources.Requests;
    using Server.Service.WallController.Authorisation.Authorisers.Utility;
    using Server.Service.WallController.Interface.Authorisation;
    using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Requests;
    using Server.Service.WallController.Interface.Authorisation.Authorisers.Sources.Responses;
    using Server.Service.WallController.Interface.Authorisation.Exceptions;
    using Server.Service.WallController.Interface.DisplayWindow;
    using Server.Service.WallController.SecurityService;

    using SecurityInfrastructure.Entities;

    public class SourceAuthoriser : IAuthoriser
    {
        #region Constants

        /// <summary>
        /// Each header and body id goes with its default message into
        /// UnauthorisedActivityException; remove refusals and manipulate refusals use separate
        /// pairs.
        /// </summary>
        private static readonly string CannotRemoveSourceNotificationHeaderId    = "0048";
        private static readonly string CannotRemoveSourceNotificationBodyId      = "0049";
        private static readonly string CannotRemoveSourceDefaultMessage          = "User is not permitted to remove this source";

        private static readonly string CannotManipulateSourceNotificationHeaderId = "0050";
        private static readonly string CannotManipulateSourceNotificationBodyId   = "0051";
        private static readonly string CannotManipulateSourceDefaultMessage       = "User is not permitted to manipulate this source";

        /// <summary>
        /// Returned by Name; unlike in ProviderAuthoriser, this value is never sent as a query
        /// group.
        /// </summary>
        private static readonly string SourcesName = "Sources";

        #endregion

        #region Fields

        private readonly ISecurityAdminService securityService;

        private readonly IServerIdentityService serverIdentityService;

        /// <summary>
        /// Source of all display windows, enumerated afresh on each close-all check.
        /// </summary>
        private readonly IDisplayWindowRepository displayWindowRepository;

        /// <summary>
        /// Used only for single-region manipulation; view, delete and close-all checks always go to
        /// the security service.
        /// </summary>
        private readonly IAuthorisationResponseCache responseCache;

        /// <summary>
        /// Host name from the DNS wrapper, read once in the constructor and sent as MachineName in
        /// every query; later changes are not seen.
        /// </summary>
        private readonly string machineName;

        #endregion

        #region Constructors and Destructors

        public SourceAuthoriser(
            ISecurityAdminService securityService,
            IServerIdentityService serverIdentityService,
            IDnsHostNameWrapper dnsProxy,
            IDisplayWindowRepository displayWindowRepository,
            IAuthorisationResponseCache responseCache)
        {
            ValueGuard.ThrowIfNull(securityService, "securityService");
            ValueGuard.ThrowIfNull(serverIdentityService, "serverIdentityService");
            ValueGuard.ThrowIfNull(dnsProxy, "dnsProxy");           
            ValueGuard.ThrowIfNull(displayWindowRepository, "displayWindowRepository");
            ValueGuard.ThrowIfNull(responseCache, "responseCache");

            this.securityService = securityService;
            this.serverIdentityService = serverIdentityService;
            this.displayWindowRepository = displayWindowRepository;
            this.responseCache = responseCache;

            this.machineName = dnsProxy.HostName;
        }

        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return SourcesName;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Claims every SourceAuthorisationRequest subtype, including requests whose activity
        /// AuthoriseActivity then rejects as unknown.
        /// </summary>
        public bool CanAuthorise(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, "authorisationRequest");

            return authorisationRequest is SourceAuthorisationRequest;
        }

        public AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, "authorisationRequest");

            // The type is checked again because callers may skip CanAuthorise; a mismatch is an
            // argument error.
            var sourceRequest = authorisationRequest as SourceAuthorisationRequest;

            if (sourceRequest == null)
            {
                throw new ArgumentException(
                    string.Format("The argument was not of type {0}", typeof(SourceAuthorisationRequest)), "authorisationRequest");
            }

            var sourceOperation = authorisationRequest.ActivityName;

            // A null activity skips the switch and falls through to the InvalidOperationException
            // at the end, as does any name that no case matches.
            if (sourceOperation != null)
            {
                switch (sourceOperation)
                {
                    case "View":
                    {
                        // "View" works only with the read-all request, because it filters a list
                        // rather than answering yes or no.
                        var allSourcesRequest = sourceRequest as ReadAllSourcesAuthorisationRequest;
                        if (allSourcesRequest == null)
                        {
                            throw new ArgumentException(
                                string.Format(
                                    "The argument was not of type {0}", typeof(ReadAllSourcesAuthorisationRequest)), "allSourcesRequest");
                        }

                        // This branch never throws for a refusal: a user with no rights gets an
                        // empty list in the response.
                        var authorisedSources = this.RemoveUnauthorisedSources(allSourcesRequest);
                        return new ReadAllSourcesAuthorisationResponse(authorisedSources);
                    }

                    case "Delete":
                    {
                        var deleteSourceRequest = sourceRequest as RemoveSourceAuthorisationRequest;
                        if (deleteSourceRequest != null)
                        {
                            // Overload resolution picks the private
                            // SingleSourceAuthorisationRequest overload here, since
                            // RemoveSourceAuthorisationRequest derives from it; the result is not
                            // cached.
                            if (this.AuthoriseActivity(deleteSourceRequest))
                            {
                                return new AuthorisationResponse();
                            }

                            throw new UnauthorisedActivityException(
                                CannotRemoveSourceDefaultMessage,
                                CannotRemoveSourceNotificationHeaderId,
                                CannotRemoveSourceNotificationBodyId);
                        }

                        throw new ArgumentException(
                            string.Format(
                                "The argument was not of type {0}", typeof(RemoveSourceAuthorisationRequest)),
                            "authorisationRequest");
                    }

                    case "Manipulate":
                    {
                        // CloseAllWindowsRequest and ManipulateSourceRequest share the
                        // "Manipulate" activity, so the subtype decides between checking all
                        // windows and checking one region.
                        var closeAllWindowsRequest = sourceRequest as CloseAllWindowsRequest;
                        if (closeAllWindowsRequest != null)
                        {
                            return this.AuthoriseCloseAllWindowsRequest(closeAllWindowsRequest);
                        }

                        var manipulateSourceRequest = sourceRequest as ManipulateSourceRequest;
                        if (manipulateSourceRequest == null)
                        {
                            throw new ArgumentException(
                                string.Format("The argument was not of type {0}", typeof(CloseAllWindowsRequest)), "authorisationRequest");
                        }

                        return this.AuthoriseSourceManipulation(manipulateSourceRequest);
                    }
                }
            }

            // Reached for null or unmatched activity names; an activity named Move, for example,
            // gives a message quoting "Move".
            throw new InvalidOperationException("\"" + authorisationRequest.ActivityName + "\" is not a known source operation.");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Turns the all-windows boolean into a plain response or the manipulate refusal; the null
        /// branch only matters for direct calls, since the caller has already cast successfully.
        /// </summary>
        private AuthorisationResponse AuthoriseCloseAllWindowsRequest(CloseAllWindowsRequest closeAllWindowsRequest)
        {
            if (closeAllWindowsRequest == null)
            {
                throw new ArgumentException(
                    string.Format("The argument was not of type {0}", typeof(CloseAllWindowsRequest)), "closeAllWindowsRequest");
            }

            // Not cached, so each close-all request queries the service once per window that has a
            // source, up to the first refusal.
            var result = this.AuthoriseCloseAllSources(closeAllWindowsRequest);
            if (result)
            {
                return new AuthorisationResponse();
            }

            throw new UnauthorisedActivityException(
                CannotManipulateSourceDefaultMessage,
                CannotManipulateSourceNotificationHeaderId,
                CannotManipulateSourceNotificationBodyId);
        }

        private AuthorisationResponse AuthoriseSourceManipulation(ManipulateSourceRequest allSourcesRequest)
        {
            if (allSourcesRequest == null)
            {
                throw new ArgumentException(
                    string.Format("The argument was not of type {0}", typeof(ManipulateSourceRequest)), "allSourcesRequest");
            }

            bool result;
            // The cache key is the string form of the region id, so the answer is reused for later
            // requests on the same region; the request is passed along with the key.
            var responseCached = this.responseCache.Get(
                allSourcesRequest.DisplayRegion.DisplayRegionId.ToString(),
                allSourcesRequest);

            if (responseCached == null)
            {
                // Resolves to the private ManipulateSourceRequest overload, which may check child
                // regions; true and false results are both stored.
                result = this.AuthoriseActivity(allSourcesRequest);
                this.responseCache.SetWithDefaultExpirationWindow(
                                                                  allSourcesRequest.DisplayRegion.DisplayRegionId.ToString(),
                                                                  allSourcesRequest,
                                                                  result);
            }
            else
            {
                // This class only stores bool values under region keys, so the unboxing cast
                // matches.
                result = (bool)responseCached;
            }

            if (result)
            {
                return new AuthorisationResponse();
            }

            throw new UnauthorisedActivityException(
                CannotManipulateSourceDefaultMessage,
                CannotManipulateSourceNotificationHeaderId,
                CannotManipulateSourceNotificationBodyId);
        }

        /// <summary>
        /// Filters the requested sources, keeping their input order and sending one service query
        /// per source; for example, three sources with only the second permitted give a one-item
        /// list.
        /// </summary>
        private List<ISourceDefinition> RemoveUnauthorisedSources(ReadAllSourcesAuthorisationRequest sourceAuthorisationRequest)
        {
            var userPrincipalName = sourceAuthorisationRequest.UserPrincipalName;
            // Gives the same outcome the loop would reach, since HasAccessToActivity refuses empty
            // names, but skips iterating the sources.
            if (string.IsNullOrEmpty(sourceAuthorisationRequest.UserPrincipalName))
            {
                return new List<ISourceDefinition>();
            }

            var authorisedSources = new List<ISourceDefinition>();
            foreach (var sourceToAuthorise in sourceAuthorisationRequest.SourcesToAuthorise)
            {
                // The group is the source's provider name and the permission is its UrmIdentity,
                // so rights are checked per source rather than per provider.
                var isAllowed = this.HasAccessToActivity(
                    userPrincipalName,
                    sourceToAuthorise.ProviderName,
                    sourceToAuthorise.UrmIdentity,
                    sourceAuthorisationRequest.ActivityName);

                if (isAllowed)
                {
                    authorisedSources.Add(sourceToAuthorise);
                }
            }

            return authorisedSources;
        }

        /// <summary>
        /// Allows close-all only if the user may manipulate the source of every window's region;
        /// windows showing nothing are skipped, and having no windows at all gives true.
        /// </summary>
        private bool AuthoriseCloseAllSources(CloseAllWindowsRequest closeAllWindowsRequest)
        {
            if (string.IsNullOrEmpty(closeAllWindowsRequest.UserPrincipalName))
            {
                return false;
            }

            // This projection is lazy, so the repository's windows are only read as the foreach
            // below runs.
            var regions = this.displayWindowRepository.DisplayWindows.Select(window => window.Region);

            foreach (var displayRegion in regions)
            {
                if (displayRegion.CurrentSource == null)
                {
                    continue;
                }

                var isAllowed = this.HasAccessToActivity(
                    closeAllWindowsRequest.UserPrincipalName,
                    displayRegion.CurrentSource.Definition.ProviderName,
                    displayRegion.CurrentSource.Definition.UrmIdentity,
                    closeAllWindowsRequest.ActivityName);

                // Stops at the first refusal; for example, windows with sources A, B and C where A
                // is refused send one query, not three.
                if (!isAllowed)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Used for delete; the empty-principal check is left to HasAccessToActivity.
        /// </summary>
        private bool AuthoriseActivity(SingleSourceAuthorisationRequest sourceRequest)
        {           
            return this.HasAccessToActivity(
                sourceRequest.UserPrincipalName,
                sourceRequest.SourceDefinition.ProviderName,
                sourceRequest.SourceDefinition.UrmIdentity,
                sourceRequest.ActivityName);
        }

        /// <summary>
        /// If manipulating the source for a regions hierarchy then need to perform authorisation check for each child in the hierarchy.
        /// If user is authorised for all then can perform the manipulation, otherwise not.
        /// </summary>
        /// <param name="sourceRequest">
        /// The source request.
        /// </param>
        /// <returns>
        /// True if authorised, or false otherwise
        /// </returns>
        private bool AuthoriseActivity(ManipulateSourceRequest sourceRequest)
        {
            // A region with its own source is judged on that source alone, and its child regions
            // are then not checked.
            var currentSource = sourceRequest.DisplayRegion.CurrentSource;
            if (currentSource == null)
            {
                // possibly only set on child regions
                foreach (var childRegion in sourceRequest.DisplayRegion.Regions)
                {
                    // Only direct children are read and children without a source are skipped, so
                    // a region whose children are all empty yields true.
                    if (childRegion.CurrentSource == null)
                    {
                        continue;
                    }

                    var isAllowed = this.HasAccessToActivity(
                        sourceRequest.UserPrincipalName,
                        childRegion.CurrentSource.Definition.ProviderName,
                        childRegion.CurrentSource.Definition.UrmIdentity,
                        sourceRequest.ActivityName);

                    if (!isAllowed)
                    {
                        // not authorised to view the source for child region, so fail whole request
                        return false;
                    }
                }

                // all child regions are authorised to view the source so can perform manipulation
                return true;
            }

            return this.HasAccessToActivity(
                sourceRequest.UserPrincipalName,
                currentSource.Definition.ProviderName,
                currentSource.Definition.UrmIdentity,
                sourceRequest.ActivityName);
        }

        /// <summary>
        /// The single place where queries are built; callers pass a provider name as the group and
        /// a UrmIdentity as the permission.
        /// </summary>
        private bool HasAccessToActivity(
            string userPrincipalName,
            string groupName,
            string permissionName,
            string activityName)
        {
            // Refuses a missing principal here, so no query is ever sent with an empty user.
            if (string.IsNullOrEmpty(userPrincipalName))
            {
                return false;
            }

            // The wall name is read from the identity service on each call, while the machine name
            // is the host name captured at construction.
            var query = new AuthorisationQueryDto(userPrincipalName)
                {
                    ActivityName = activityName,
                    GroupName = groupName,
                    MachineName = this.machineName,
                    PermissionName = permissionName,
                    WallName = this.serverIdentityService.ServerIdentity.WallName
                };

            return this.securityService.GetAuthorisationForActivity(query);
        }

        #endregion
    }
}
