/*
 * Exposes permissions through the repository interface; creating a permission is the only
 * operation that reaches the admin service given at construction. Both create methods reject a
 * null permission before calling the service. The synchronous form returns the permission the
 * service gives back, and the async form returns the service's task unawaited.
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
	public class ClientSecurityPermissionRepository : ISecurityRepository<SecurityPermission>
	{
		private readonly ISecurityAdminService securityAdminService;

		/// <summary>
		/// The service is checked with ValueGuard before it is stored, and the create methods then
		/// use the field without checking it again.
		/// </summary>
		public ClientSecurityPermissionRepository(ISecurityAdminService adminService)
		{
			ValueGuard.ThrowIfNull(adminService, nameof(adminService));
			securityAdminService = adminService;
		}

		public SecurityPermission Create(SecurityPermission permission)
		{
			ValueGuard.ThrowIfNull(permission, nameof(permission));
			return securityAdminService.CreatePermission(permission);
		}

		/// <summary>
		/// Because this method is not async, a null permission throws from the call itself rather
		/// than from the returned task.
		/// </summary>
		public Task<SecurityPermission> CreateAsync(SecurityPermission permission)
		{
			ValueGuard.ThrowIfNull(permission, nameof(permission));
			return securityAdminService.CreatePermissionAsync(permission);
		}

		public ReadOnlyCollection<SecurityPermission> GetAll()
		{
			throw new NotImplementedException();
		}

		public Task<ReadOnlyCollection<SecurityPermission>> GetAllAsync()
		{
			throw new NotImplementedException();
		}

		public SecurityPermission GetById(int groupId)
		{
			throw new NotImplementedException();
		}

		public Task<SecurityPermission> GetByIdAsync(int id)
		{
			throw new NotImplementedException();
		}

		public void Update(SecurityPermission wall)
		{
			throw new NotImplementedException();
		}

		public Task UpdateAsync(SecurityPermission entity)
		{
			throw new NotImplementedException();
		}

		public void Update(IEnumerable<SecurityPermission> entities)
		{
			throw new NotImplementedException();
		}

		public Task UpdateAsync(IEnumerable<SecurityPermission> entities)
		{
			throw new NotImplementedException();
		}

		public void Remove(List<SecurityPermission> entity)
		{
			throw new NotImplementedException();
		}

		public void DeleteById(int id)
		{
			throw new NotImplementedException();
		}
	}
}
