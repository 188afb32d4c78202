/*
 * Decides whether a user may apply, create, edit, delete or view layouts, and filters a list of
 * layouts down to those the user may apply. Each request is routed by its activity name and
 * checked to be of the type that activity needs. The decision comes from one security admin query
 * carrying the user, group, permission, activity, machine name and wall name. A refusal throws
 * UnauthorisedActivityException, and success returns an empty AuthorisationResponse, or a
 * ListLayoutsResponse for list requests.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using SecurityInfrastructure.Entities;
using Server.Core.Interface.Services;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Authorisation.Authorisers.Layouts.Requests;
using Server.Service.WallController.Authorisation.Authorisers.Layouts.Responses;
using Server.Service.WallController.Authorisation.Authorisers.Utility;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.Service.WallController.SecurityService;
using System;
using System.Collections.Generic;

namespace Server.Service.WallController.Authorisation.Authorisers.Layouts
{
	public class LayoutAuthoriser : IAuthoriser
	{
		/// <summary>
		/// Each activity has a header id, body id and default message, passed together to
		/// UnauthorisedActivityException when that activity is refused.
		/// </summary>
		private static readonly string CannotOpenNotificationHeaderId = "0020";
		private static readonly string CannotOpenNotificationBodyId = "0021";
		private static readonly string CannotOpenDefaultMessage = "User is not permitted to open layouts";

		private static readonly string CannotCreateHeaderId = "0022";
		private static readonly string CannotCreateBodyId = "0023";
		private static readonly string CannotCreateDefaultMessage = "User is not permitted to create layouts";

		private static readonly string CannotDeleteHeaderId = "0026";
		private static readonly string CannotDeleteBodyId = "0027";
		private static readonly string CannotDeleteDefaultMessage = "User is not permitted to delete layouts";

		private static readonly string CannotEditHeaderId = "0030";
		private static readonly string CannotEditBodyId = "0031";
		private static readonly string CannotEditDefaultMessage = "User is not permitted to edit layouts";

		/// <summary>
		/// Creation is checked against the creation security group with the fixed permission name
		/// "Layout", not against the name of the layout being created.
		/// </summary>
		private static readonly string CreationGroupName = SecurityEntityTypes.Creation;
		private static readonly string CreationLayoutPermissionName = "Layout";

		private static readonly string LayoutsName = "Layouts";
		private static readonly string InvalidRequestTypeMessage = "The request was not of an expected type.\n The request should be of type {0}";

		/// <summary>
		/// A new Guid string is made once per process. It is used as the permission name whenever a
		/// request's LayoutName is null.
		/// </summary>
		private static readonly string DefaultLayoutGroupPermissionsGuid = Guid.NewGuid().ToString();

		private readonly ISecurityAdminService securityService;
		private readonly IServerIdentityService serverIdentityService;

		private readonly string machineName;

		public LayoutAuthoriser(ISecurityAdminService securityService, IServerIdentityService serverIdentityService)
		{
			ValueGuard.ThrowIfNull(securityService, nameof(securityService));
			ValueGuard.ThrowIfNull(serverIdentityService, nameof(serverIdentityService));
			this.securityService = securityService;
			this.serverIdentityService = serverIdentityService;

			// Read once at construction and sent with every authorisation query.
			machineName = Environment.MachineName;
		}
		public string Name => LayoutsName;

		public bool CanAuthorise(AuthorisationRequest authorisationRequest)
		{
			ValueGuard.ThrowIfNull(authorisationRequest, nameof(authorisationRequest));

			// ListLayoutsRequest does not derive from LayoutRequestBase, so it is accepted
			// separately.
			return authorisationRequest is LayoutRequestBase || authorisationRequest is ListLayoutsRequest;
		}

		public AuthorisationResponse AuthoriseActivity(AuthorisationRequest authorisationRequest)
		{
			ValueGuard.ThrowIfNull(authorisationRequest, nameof(authorisationRequest));

			switch(authorisationRequest.ActivityName)
			{
				case LayoutActivity.Apply:
					// Open and list requests share the Apply activity, so the request is tried as
					// both types and rejected only when it is neither.
					var openLayoutRequest = authorisationRequest as OpenLayoutRequest;
					var listLayoutsRequest = authorisationRequest as ListLayoutsRequest;
					if(openLayoutRequest == null && listLayoutsRequest == null) 
						throw new ArgumentException($"The request was not of an expected type.\n Expected types are:\n{typeof(OpenLayoutRequest)}\n{typeof(ListLayoutsRequest)}");
					return HandleApplyActivityRequest(listLayoutsRequest, openLayoutRequest);

				case LayoutActivity.Create:
					// Create goes through CanCreateLayout, which does not use the layout name.
					if(!(authorisationRequest is CreateLayoutRequest createLayoutRequest)) throw new ArgumentException(string.Format( 
						InvalidRequestTypeMessage, typeof(CreateLayoutRequest)));
					if(CanCreateLayout(createLayoutRequest))
					{
						return new AuthorisationResponse();
					}
					throw new UnauthorisedActivityException(CannotCreateDefaultMessage, CannotCreateHeaderId, CannotCreateBodyId);

				case LayoutActivity.Update:
					if(!(authorisationRequest is UpdateLayoutRequest editLayoutRequest)) throw new ArgumentException(string.Format( InvalidRequestTypeMessage, typeof(UpdateLayoutRequest)));
					// Resolves to the private overload taking LayoutRequestBase, which checks the
					// named layout in the Layouts group. An edit request with no layout name is
					// checked against the per-process Guid instead.
					if(AuthoriseActivity(editLayoutRequest))
					{
						return new AuthorisationResponse();
					}
					throw new UnauthorisedActivityException(CannotEditDefaultMessage, CannotEditHeaderId, CannotEditBodyId);

				case LayoutActivity.Delete:
					if(!(authorisationRequest is DeleteLayoutRequest deleteLayoutRequest)) throw new ArgumentException(string.Format(InvalidRequestTypeMessage, typeof(DeleteLayoutRequest)));
					if(AuthoriseActivity(deleteLayoutRequest))
					{
						return new AuthorisationResponse();
					}
					throw new UnauthorisedActivityException(CannotDeleteDefaultMessage, CannotDeleteHeaderId, CannotDeleteBodyId);

#pragma warning disable RETURN0005 // Code should contain only a single return or throw statement - Agreed exception, viewing is either allowed or exclusions are removed from layouts request list.
				// Viewing is always allowed here, and no security query is made.
				case LayoutActivity.View:
					return new AuthorisationResponse();
#pragma warning restore RETURN0005 // Code should contain only a single return or throw statement

				default:
					// Any other activity name throws, so a request accepted by CanAuthorise can
					// still fail here.
					throw new InvalidOperationException($"\"{authorisationRequest.ActivityName}\" is not a known layout operation.");
			}
		}

		private AuthorisationResponse HandleApplyActivityRequest(ListLayoutsRequest listLayoutsRequest, OpenLayoutRequest openLayoutRequest)
		{
			// A list request takes priority and is filtered rather than refused, so it never
			// throws for lack of permission.
			if(listLayoutsRequest != null)
			{
				return RemoveExcludedLayouts(listLayoutsRequest); ;
			} 

			if(AuthoriseActivity(openLayoutRequest))
			{
				return new AuthorisationResponse();
			}
			throw new UnauthorisedActivityException(CannotOpenDefaultMessage, CannotOpenNotificationHeaderId, CannotOpenNotificationBodyId);
		}

		private AuthorisationResponse RemoveExcludedLayouts(ListLayoutsRequest listLayoutsRequest)
		{
			ValueGuard.ThrowIfNull(listLayoutsRequest, nameof(listLayoutsRequest));

			var authorisedLayouts = new List<Layout>();
			// Each layout is checked by its own name in the Layouts group with the request's Apply
			// activity. The response keeps the input order and may be empty.
			foreach(var layout in listLayoutsRequest.AvailableLayouts)
			{
				if(HasAccessToActivity(listLayoutsRequest.UserPrincipalName, Name, layout.Name, listLayoutsRequest.ActivityName))
				{
					authorisedLayouts.Add(layout);
				}
			}

			return new ListLayoutsResponse(authorisedLayouts);
		}

		private bool AuthoriseActivity(LayoutRequestBase layoutRequest)
		{
			var layoutName = layoutRequest.LayoutName ?? DefaultLayoutGroupPermissionsGuid;

			return HasAccessToActivity(layoutRequest.UserPrincipalName, Name, layoutName, layoutRequest.ActivityName);
		}

		private bool CanCreateLayout(AuthorisationRequest createLayoutRequest)
		{
			return HasAccessToActivity(createLayoutRequest.UserPrincipalName, CreationGroupName, CreationLayoutPermissionName, createLayoutRequest.ActivityName);
		}

		private bool HasAccessToActivity(string userPrincipalName, string groupName, string permissionName, string activityName)
		{
			// A null or empty user name is refused without querying the security service.
			if(string.IsNullOrEmpty(userPrincipalName)) return false;

			// WallName is read from the server identity on every call, while the machine name was
			// fixed at construction.
			return securityService.GetAuthorisationForActivity(new AuthorisationQueryDto(userPrincipalName)
			{
				ActivityName = activityName,
				GroupName = groupName,
				MachineName = machineName,
				PermissionName = permissionName,
				WallName = serverIdentityService.ServerIdentity.WallName,
			});
		}
	}
}
