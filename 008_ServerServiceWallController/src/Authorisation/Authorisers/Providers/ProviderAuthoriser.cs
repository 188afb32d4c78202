/*
 * Decides whether a user may perform an activity on a named provider by asking the security admin
 * service, and caches each answer. CanAuthorise claims only ProviderAuthorisationRequest
 * instances. AuthoriseActivity first looks for a cached boolean under the provider name plus the
 * activity name. Only on a miss does it run the private overload, which builds an
 * AuthorisationQueryDto for the service, and then it stores that result. A granted request returns
 * a plain AuthorisationResponse, while a refused one always ends in UnauthorisedActivityException,
 * with a message and notification ids chosen by activity name.
 */
namespace Server.Service.WallController.Authorisation.Authorisers.Providers
{
    using System;

    using global::Core.Utility;

    using Server.Core.Interface.Services;
    using Server.Service.WallController.Authorisation.Authorisers.Utility;
    using Server.Service.WallController.Interface.Authorisation;
    using Server.Service.WallController.Interface.Authorisation.Authorisers.Providers.Requests;
    using Server.Service.WallController.Interface.Authorisation.Exceptions;
    using Server.Service.WallController.SecurityService;

    using SecurityInfrastructure.Entities;
    
    /// <summary>
    /// Control which security policies can access providers methods.
    /// </summary>
    public class ProviderAuthoriser : IAuthoriser
    {
        #region Constants

        /// <summary>
        /// Each header and body id is passed to UnauthorisedActivityException together with a
        /// default message; the three header ids share one value, while the body ids differ per
        /// activity.
        /// </summary>
        private static readonly string CannotOpenNotificationHeaderId = "0025";

        private static readonly string CannotOpenNotificationBodyId = "0024";

        private static readonly string CannotOpenDefaultMessage = "User is not permitted to read providers";

        private static readonly string CannotAddSourceNotificationHeaderId = "0025";

        private static readonly string CannotAddSourceNotificationBodyId = "0032";

        private static readonly string CannotAddSourceDefaultMessage = "User is not permitted to add sources";

        private static readonly string CannotEditSourceNotificationHeaderId = "0025";

        private static readonly string CannotEditSourceNotificationBodyId = "0041";

        private static readonly string CannotEditSourceDefaultMessage = "User is not permitted to edit sources properties";

        private static readonly string ProvidersName = "Providers";

        #endregion

        #region Fields

        /// <summary>
        /// Used to perform authorisation calls.
        /// </summary>
        private readonly ISecurityAdminService securityService;

        /// <summary>
        /// Supplies the wall name for every security query; it is read at query time and not copied
        /// here.
        /// </summary>
        private readonly IServerIdentityService serverIdentityService;

        /// <summary>
        /// Name of the machine this component runs on.
        /// </summary>
        private readonly string machineName = Environment.MachineName;

        /// <summary>
        /// Holds earlier true or false decisions, so repeated requests for the same provider and
        /// activity skip the security service.
        /// </summary>
        private readonly IAuthorisationResponseCache authorisationResponseCache;

        #endregion

        #region Constructors and Destructors

        public ProviderAuthoriser(
            IAuthorisationResponseCache authorisationResponseCache, 
            ISecurityAdminService securityService, 
            IServerIdentityService serverIdentityService)
        {
            ValueGuard.ThrowIfNull(securityService, "securityService");
            ValueGuard.ThrowIfNull(serverIdentityService, "serverIdentityService");
          
            this.authorisationResponseCache = authorisationResponseCache;
            this.securityService = securityService;
            this.serverIdentityService = serverIdentityService;
        }

        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return ProvidersName;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// A null request throws rather than returning false, and any subclass of
        /// ProviderAuthorisationRequest, such as AddProviderSourceRequest, is claimed.
        /// </summary>
        public bool CanAuthorise(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, "authorisationRequest");

            return authorisationRequest is ProviderAuthorisationRequest;
        }

        public AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, "authorisationRequest");

            // The type is checked again because callers may skip CanAuthorise; a request of
            // another type is rejected as an argument error, not as an authorisation refusal.
            var providerAuthorisationRequest = authorisationRequest as ProviderAuthorisationRequest;

            if (providerAuthorisationRequest == null)
            {
                throw new ArgumentException(
                    string.Format("The argument was not of type {0}", typeof(ProviderAuthorisationRequest)), "authorisationRequest");
            }

            // The two names are joined with no separator, so provider "Camera" with activity
            // "View" gives the key "CameraView"; the request itself is also passed to the cache.
            var responseCacheKey = providerAuthorisationRequest.ProviderName + providerAuthorisationRequest.ActivityName;

            bool isAuthorised;
            var responseCached = this.authorisationResponseCache.Get(
                responseCacheKey,
                authorisationRequest);

            if (responseCached == null)
            {
                // The argument is typed ProviderAuthorisationRequest, so overload resolution picks
                // the private bool overload rather than this public method; typing it as
                // AuthorisationRequest would recurse without end.
                isAuthorised = this.AuthoriseActivity(providerAuthorisationRequest);
                // Both true and false results are stored, so a refusal is reused just like a grant
                // until the entry expires.
                this.authorisationResponseCache.SetWithDefaultExpirationWindow(
                                                                               responseCacheKey,
                                                                               providerAuthorisationRequest,
                                                                               isAuthorised);
            }
            else
            {
                // The cache hands back an object, and this class only ever stores bool values
                // under this key, so the unboxing cast matches what was set.
                isAuthorised = (bool)responseCached;
            }

            if (isAuthorised)
            {
                return new AuthorisationResponse();
            }
            // The activity name picks the notification; "View" and any name not listed below both
            // get the read-providers message and ids.
            switch (providerAuthorisationRequest.ActivityName)
            {
                case "View":
                    throw new UnauthorisedActivityException(
                        CannotOpenDefaultMessage, CannotOpenNotificationHeaderId, CannotOpenNotificationBodyId);

                case "AddSource":
                    throw new UnauthorisedActivityException(
                        CannotAddSourceDefaultMessage,
                        CannotAddSourceNotificationHeaderId,
                        CannotAddSourceNotificationBodyId);

                case "EditSource":
                    throw new UnauthorisedActivityException(
                        CannotEditSourceDefaultMessage,
                        CannotEditSourceNotificationHeaderId,
                        CannotEditSourceNotificationBodyId);
            }

            throw new UnauthorisedActivityException(
                        CannotOpenDefaultMessage, CannotOpenNotificationHeaderId, CannotOpenNotificationBodyId);
        }

        #endregion

        /// <summary>
        /// Determine if the user of the given request has the right to perform the requested provider activity.
        /// </summary>
        /// <param name="providerAuthorisationRequest">
        /// The provider request to test the authorisation rights of.
        /// </param>
        /// <returns>
        /// True if the user is allowed to perform the activity, false otherwise.
        /// </returns>
        private bool AuthoriseActivity(ProviderAuthorisationRequest providerAuthorisationRequest)
        {
            // A null or empty principal name is refused here without a service call, and the
            // caller still caches that false result.
            var userPrincipalName = providerAuthorisationRequest.UserPrincipalName;
            if (string.IsNullOrEmpty(userPrincipalName))
            {
                return false;
            }

            // The group is always "Providers" and the permission is the provider name, so rights
            // are looked up per provider and activity for this machine and wall.
            var query = new AuthorisationQueryDto(userPrincipalName)
                            {
                                ActivityName = providerAuthorisationRequest.ActivityName,
                                GroupName = ProvidersName,
                                MachineName = this.machineName,
                                PermissionName = providerAuthorisationRequest.ProviderName,
                                WallName = this.serverIdentityService.ServerIdentity.WallName
                            };

            return this.securityService.GetAuthorisationForActivity(query);
        }
    }
}
