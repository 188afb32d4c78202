/*
 * Decides whether a user may create, connect to, delete, capture the desktop of, or edit the
 * security of walls. CanAuthorise accepts any WallRequestBase. AuthoriseActivity then switches on
 * the activity name and requires the matching request subtype. Each case either returns an empty
 * AuthorisationResponse or throws UnauthorisedActivityException with its own message and ids.
 * Creation is checked against the creation group and a fixed "Wall" permission. The other
 * activities use the "Walls" group with the request's wall name as the permission. The machine
 * name in each query comes from the request's server name, not from this host.
 */
using System;
using Core.Utility;
using Server.Core.Interface.Services;
using Server.Service.WallController.Authorisation.Authorisers.Walls.Requests;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests;
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.Service.WallController.SecurityService;
using SecurityInfrastructure.Entities;

namespace Server.Service.WallController.Authorisation.Authorisers.Walls
{
    public class WallAuthoriser : IAuthoriser
    {
        /// <summary>
        /// Group name for checks on existing walls, also returned as this authoriser's Name and
        /// reused as the group in AuthoriseActivity.
        /// </summary>
        private static readonly string WallsName = "Walls";

        /// <summary>
        /// Fixed permission name used only for creation, since a wall being created has no existing
        /// permission of its own.
        /// </summary>
        private static readonly string CreationWallsPermissionName = "Wall";
        private static readonly string CannotCreateWallsNotificationHeaderId = "0048";
        private static readonly string CannotCreateWallsNotificationBodyId = "0033";
        private static readonly string CannotCreateWallsDefaultMessage = "User is not permitted to create walls";

        private static readonly string CannotConnectWallNotificationHeaderId = "0048";
        private static readonly string CannotConnectWallNotificationBodyId = "0034";
        private static readonly string CannotConnectWallDefaultMessage = "User is not permitted to connect to wall";

        private static readonly string CannotDeleteWallsNotificationHeaderId = "0048";
        private static readonly string CannotDeleteWallsNotificationBodyId = "0035";
        private static readonly string CannotDeleteWallsDefaultMessage = "User is not permitted to delete walls";

        private static readonly string CannotEditWallNotificationHeaderId = "0048";
        private static readonly string CannotEditWallNotificationBodyId = "0047";
        private static readonly string CannotEditWallDefaultMessage = "User is not permitted to edit walls";

        private static readonly string CannotCaptureWallDesktopNotificationHeaderId = "0048";
        private static readonly string CannotCaptureWallDesktopNotificationBodyId = "0036";
        private static readonly string CannotCaptureWallDesktopDefaultNotificationMessage = "User is not permitted to capture the wall desktop";

        /// <summary>
        /// Group used only for creation, taken from SecurityEntityTypes.Creation rather than
        /// written out here.
        /// </summary>
        private static readonly string CreationGroupName = SecurityEntityTypes.Creation;

        private readonly ISecurityAdminService securityService;
        private readonly IServerIdentityService serverIdentityService;

        public WallAuthoriser(ISecurityAdminService securityService, IServerIdentityService serverIdentityService)
        {
            ValueGuard.ThrowIfNull(securityService, nameof(securityService));
            ValueGuard.ThrowIfNull(serverIdentityService, nameof(serverIdentityService));

            this.securityService = securityService;
            this.serverIdentityService = serverIdentityService;
        }

        public string Name => WallsName;

        /// <summary>
        /// Only the type is tested; a WallRequestBase with an unrecognised activity passes here and
        /// then throws InvalidOperationException from AuthoriseActivity.
        /// </summary>
        public bool CanAuthorise(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, nameof(authorisationRequest));

            return authorisationRequest is WallRequestBase;
        }

        /// <summary>
        /// Pattern-matching casts bind each typed request in one step. A mismatched subtype throws
        /// ArgumentException whose message names the expected type.
        /// </summary>
        public AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest)
        {
            ValueGuard.ThrowIfNull(authorisationRequest, nameof(authorisationRequest));

            // The case labels must match the names each request subclass passes to
            // WallRequestBase, such as "DesktopCapture" from CaptureWallDesktopRequest.
            switch (authorisationRequest.ActivityName)
            {
                case "Create":
                    if (!(authorisationRequest is CreateWallRequest createWallRequest))
                    {
                        throw new ArgumentException($"The request was not of the expected type:\n{typeof(CreateWallRequest)}\n");
                    }

                    // Creation goes through CanCreateWall, which ignores the wall name and id.
                    if (CanCreateWall(createWallRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotCreateWallsDefaultMessage, CannotCreateWallsNotificationHeaderId, CannotCreateWallsNotificationBodyId);

                case "Connect":
                    if (!(authorisationRequest is ConnectToWallRequest connectToWallRequest))
                    {
                        throw new ArgumentException($"The request was not of the expected type:\n{typeof(ConnectToWallRequest)}\n");
                    }

                    // Calls the private AuthoriseActivity(WallRequestBase) overload, the more
                    // specific match, rather than this public method again.
                    if (AuthoriseActivity(connectToWallRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotConnectWallDefaultMessage, CannotConnectWallNotificationHeaderId, CannotConnectWallNotificationBodyId);

                case "Delete":
                    if (!(authorisationRequest is DeleteWallRequest deleteWallRequest))
                    {
                        throw new ArgumentException($"The request was not of the expected type:\n{typeof(DeleteWallRequest)}\n");
                    }

                    if (AuthoriseActivity(deleteWallRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotDeleteWallsDefaultMessage, CannotDeleteWallsNotificationHeaderId, CannotDeleteWallsNotificationBodyId);

                case "DesktopCapture":
                    if (!(authorisationRequest is CaptureWallDesktopRequest captureWallDesktopRequest))
                    {
                        throw new ArgumentException($"The request was not of the expected type:\n{typeof(CaptureWallDesktopRequest)}\n");
                    }

                    if (AuthoriseActivity(captureWallDesktopRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotCaptureWallDesktopDefaultNotificationMessage, CannotCaptureWallDesktopNotificationHeaderId, CannotCaptureWallDesktopNotificationBodyId);

                case "EditSecurity":
                    if (!(authorisationRequest is EditWallSecurityRequest editWallSecurityRequest))
                    {
                        throw new ArgumentException($"The request was not of the expected type:\n{typeof(EditWallSecurityRequest)}\n");
                    }

                    if (AuthoriseActivity(editWallSecurityRequest))
                    {
                        return new AuthorisationResponse();
                    }

                    throw new UnauthorisedActivityException(CannotEditWallDefaultMessage, CannotEditWallNotificationHeaderId, CannotEditWallNotificationBodyId);

                // Example: "Rename" throws InvalidOperationException with "\"Rename\" is not a
                // known wall operation.".
                default:
                    throw new InvalidOperationException("\"" + authorisationRequest.ActivityName + "\" is not a known wall operation.");
            }
        }

        /// <summary>
        /// Shared by Connect, Delete, DesktopCapture and EditSecurity: group "Walls", permission
        /// equal to the request's wall name, machine equal to its server name.
        /// </summary>
        private bool AuthoriseActivity(WallRequestBase wallRequest)
        {
            return HasAccessToActivity(wallRequest.UserPrincipalName, wallRequest.ServerName, Name, wallRequest.WallName, wallRequest.ActivityName);
        }

        /// <summary>
        /// Sends the creation group, the "Wall" permission, the request's server name and its
        /// activity name "Create".
        /// </summary>
        private bool CanCreateWall(WallRequestBase createWallRequest)
        {
            return HasAccessToActivity(createWallRequest.UserPrincipalName, createWallRequest.ServerName, CreationGroupName, CreationWallsPermissionName, createWallRequest.ActivityName);
        }

        /// <summary>
        /// Unlike the template authoriser, the machine name is supplied by the caller per request
        /// instead of a cached host name.
        /// </summary>
        private bool HasAccessToActivity(string userPrincipalName, string machineName, string groupName, string permissionName, string activityName)
        {
            // An empty or null principal is denied without a service call, so the caller throws
            // UnauthorisedActivityException.
            if (string.IsNullOrEmpty(userPrincipalName))
            {
                return false;
            }

            // The wall name in the query comes from the server identity at call time; the
            // request's own wall name only becomes the permission name.
            var userPermission = new AuthorisationQueryDto(userPrincipalName)
            {
                ActivityName = activityName,
                GroupName = groupName,
                MachineName = machineName,
                PermissionName = permissionName,
                WallName = serverIdentityService.ServerIdentity.WallName
            };

            // The service's boolean is returned as is; any exception it throws passes through to
            // the caller.
            return securityService.GetAuthorisationForActivity(userPermission);
        }
    }
}
