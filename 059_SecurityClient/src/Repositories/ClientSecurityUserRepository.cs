/*
 * Gives access to users through the admin service: create, read, single update, removal by id and
 * replacement of users' wall roles. Lookups by id reject negative ids, and null arguments are
 * rejected before any service call. Sequences passed in by callers are turned into lists with
 * ToList before they are sent, and the async methods return the service's tasks unawaited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Security.Client.SecurityAdminService;
using SecurityInfrastructure.Entities;

namespace Security.Client.Repositories
{
	public class ClientSecurityUserRepository : IUserWallRolesUpdater
	{
		private readonly ISecurityAdminService adminService;

		public ClientSecurityUserRepository(ISecurityAdminService adminService)
		{
			ValueGuard.ThrowIfNull(adminService, nameof(adminService));
			this.adminService = adminService;
		}

		public SecurityUser Create(SecurityUser user)
		{
			ValueGuard.ThrowIfNull(user, nameof(user));
			return adminService.CreateUser(user);
		}

		public Task<SecurityUser> CreateAsync(SecurityUser user)
		{
			ValueGuard.ThrowIfNull(user, nameof(user));
			return adminService.CreateUserAsync(user);
		}

		public ReadOnlyCollection<SecurityUser> GetAll()
		{
			return adminService.GetAllUsers();
		}

		public Task<ReadOnlyCollection<SecurityUser>> GetAllAsync()
		{
			return adminService.GetAllUsersAsync();
		}

		public SecurityUser GetById(int userId)
		{
			if(userId < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(userId));
			}
			return adminService.GetUserWithId(userId);
		}

		/// <summary>
		/// The check runs before the task is returned, so a negative id throws from the call itself
		/// and not from awaiting the task.
		/// </summary>
		public Task<SecurityUser> GetByIdAsync(int userId)
		{
			if(userId < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(userId));
			}
			return adminService.GetUserWithIdAsync(userId);
		}

		public void Update(SecurityUser user)
		{
			ValueGuard.ThrowIfNull(user, nameof(user));
			adminService.UpdateUser(user);
		}

		public Task UpdateAsync(SecurityUser user)
		{
			ValueGuard.ThrowIfNull(user, nameof(user));
			return adminService.UpdateUserAsync(user);
		}

		public void Update(IEnumerable<SecurityUser> entities)
		{
			throw new NotImplementedException();
		}

		public Task UpdateAsync(IEnumerable<SecurityUser> entities)
		{
			throw new NotImplementedException();
		}

		public void Remove(List<SecurityUser> users)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// An empty list makes no service call; e.g. an empty list returns at once, while a list of
		/// two ids goes out in one RemoveUsers call.
		/// </summary>
		public void RemoveById(List<int> userIds)
		{
			ValueGuard.ThrowIfNull(userIds, nameof(userIds));
			if(userIds.Any())
			{
				adminService.RemoveUsers(userIds);
			}
		}

		/// <summary>
		/// ToList copies the updates into a new list and enumerates a lazy sequence only once.
		/// Unlike RemoveById, an empty sequence is still sent to the service.
		/// </summary>
		public void UpdateUserRoles(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates)
		{
			ValueGuard.ThrowIfNull(userWallRoleUpdates, nameof(userWallRoleUpdates));
			adminService.UpdateUserRoles(userWallRoleUpdates.ToList());
		}

		/// <summary>
		/// The guard and ToList both run before the task is returned, so a null argument throws
		/// from the call itself.
		/// </summary>
		public Task UpdateUserRolesAsync(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates)
		{
			ValueGuard.ThrowIfNull(userWallRoleUpdates, nameof(userWallRoleUpdates));
			return adminService.UpdateUserRolesAsync(userWallRoleUpdates.ToList());
		}
	}
}
