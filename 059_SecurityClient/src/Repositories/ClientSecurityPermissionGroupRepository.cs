/*
 * Exposes permission groups through the repository interface by handing each call to the admin
 * service passed to the constructor. Only creating a group, updating a single group and looking up
 * the default groups of a wall reach the service. The single-group methods reject a null group
 * before they call the service, so no request is made for a null argument. The async methods
 * return the service's task as it is, without awaiting it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Core.Utility;
using Security.Client.SecurityAdminService;
using SecurityInfrastructure.Entities;

namespace Security.Client.Repositories
{
	public class ClientSecurityPermissionGroupRepository : ISecurityRepositoryWithDefault<SecurityPermissionGroup>
	{
		private readonly ISecurityAdminService securityAdminService;

		public ClientSecurityPermissionGroupRepository(ISecurityAdminService adminService)
		{
			ValueGuard.ThrowIfNull(adminService, nameof(adminService));
			securityAdminService = adminService;
		}

		/// <summary>
		/// Marked obsolete, so callers get a warning, but the call still goes to
		/// CreatePermissionGroup and returns its result.
		/// </summary>
		[Obsolete]
		public SecurityPermissionGroup Create(SecurityPermissionGroup group)
		{
			ValueGuard.ThrowIfNull(group, nameof(group));
			return securityAdminService.CreatePermissionGroup(group);
		}

		[Obsolete]
		public Task<SecurityPermissionGroup> CreateAsync(SecurityPermissionGroup group)
		{
			ValueGuard.ThrowIfNull(group, nameof(group));
			return securityAdminService.CreatePermissionGroupAsync(group);
		}

		public ReadOnlyCollection<SecurityPermissionGroup> GetAll()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The defaults are looked up per wall, and the wall id is sent without a range check.
		/// </summary>
		public ReadOnlyCollection<SecurityPermissionGroup> GetDefaults(int wallId)
		{
			return securityAdminService.GetDefaultPermissionGroups(wallId);
		}

		public Task<ReadOnlyCollection<SecurityPermissionGroup>> GetAllAsync()
		{
			throw new NotImplementedException();
		}

		public Task<ReadOnlyCollection<SecurityPermissionGroup>> GetDefaultsAsync(int wallId)
		{
			return securityAdminService.GetDefaultPermissionGroupsAsync(wallId);
		}

		public SecurityPermissionGroup GetById(int id)
		{
			throw new NotImplementedException();
		}

		public Task<SecurityPermissionGroup> GetByIdAsync(int id)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The group is sent in one call and nothing is returned, so any change the service makes
		/// is seen only by reading it again.
		/// </summary>
		public void Update(SecurityPermissionGroup group)
		{
			ValueGuard.ThrowIfNull(group, nameof(group));
			securityAdminService.UpdatePermissionGroup(group);
		}

		/// <summary>
		/// The null check runs synchronously before the task is returned, so a null group throws
		/// from this call itself and not from the task.
		/// </summary>
		public Task UpdateAsync(SecurityPermissionGroup group)
		{
			ValueGuard.ThrowIfNull(group, nameof(group));
			return securityAdminService.UpdatePermissionGroupAsync(group);
		}

		public void Update(IEnumerable<SecurityPermissionGroup> entities)
		{
			ValueGuard.ThrowIfNull(entities, nameof(entities));
			throw new NotImplementedException();
		}

		public Task UpdateAsync(IEnumerable<SecurityPermissionGroup> entities)
		{
			ValueGuard.ThrowIfNull(entities, nameof(entities));
			throw new NotImplementedException();
		}

		public void Remove(List<SecurityPermissionGroup> entity)
		{
			throw new NotImplementedException();
		}

	}
}
