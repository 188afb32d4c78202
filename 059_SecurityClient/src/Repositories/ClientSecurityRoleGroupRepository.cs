/*
 * Exposes role groups through the repository interface; creating a group is the only operation
 * that is passed to the admin service held since construction. A null group is rejected before the
 * service is called. The sync form returns the created group and the async form returns the
 * service's task unawaited.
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
	public class ClientSecurityRoleGroupRepository : ISecurityRepository<SecurityRoleGroup>
	{
		private readonly ISecurityAdminService securityAdminService;

		public ClientSecurityRoleGroupRepository(ISecurityAdminService adminService)
		{
			ValueGuard.ThrowIfNull(adminService, nameof(adminService));
			securityAdminService = adminService;
		}

		public SecurityRoleGroup Create(SecurityRoleGroup role)
		{
			ValueGuard.ThrowIfNull(role, nameof(role));
			return securityAdminService.CreateRoleGroup(role);
		}

		/// <summary>
		/// The guard runs before the task is returned, so a null role group throws from this call
		/// itself and not from the task.
		/// </summary>
		public Task<SecurityRoleGroup> CreateAsync(SecurityRoleGroup role)
		{
			ValueGuard.ThrowIfNull(role, nameof(role));
			return securityAdminService.CreateRoleGroupAsync(role);
		}

		public ReadOnlyCollection<SecurityRoleGroup> GetAll()
		{
			throw new NotImplementedException();
		}

		public Task<ReadOnlyCollection<SecurityRoleGroup>> GetAllAsync()
		{
			throw new NotImplementedException();
		}

		public SecurityRoleGroup GetById(int id)
		{
			throw new NotImplementedException();
		}

		public Task<SecurityRoleGroup> GetByIdAsync(int id)
		{
			throw new NotImplementedException();
		}

		public void Update(SecurityRoleGroup wall)
		{
			throw new NotImplementedException();
		}

		public Task UpdateAsync(SecurityRoleGroup entity)
		{
			throw new NotImplementedException();
		}

		public void Update(IEnumerable<SecurityRoleGroup> entities)
		{
			throw new NotImplementedException();
		}

		public Task UpdateAsync(IEnumerable<SecurityRoleGroup> entities)
		{
			throw new NotImplementedException();
		}

		public void Remove(List<SecurityRoleGroup> entity)
		{
			throw new NotImplementedException();
		}
	}
}
