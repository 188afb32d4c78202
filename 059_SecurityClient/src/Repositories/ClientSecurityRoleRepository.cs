/*
 * Exposes roles through the repository interface and passes each supported call, including delete
 * by id, to the admin service. Single-role calls reject null. Lookups by id reject negative ids.
 * The batch updates read the sequence once with ToList and make no service call when it turns out
 * empty.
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
	public class ClientSecurityRoleRepository : ISecurityRepositoryWithDeleteById<SecurityRole>
	{
		private readonly ISecurityAdminService securityAdminService;

		public ClientSecurityRoleRepository(ISecurityAdminService adminService)
		{
			ValueGuard.ThrowIfNull(adminService, nameof(adminService));
			securityAdminService = adminService;
		}

		public SecurityRole Create(SecurityRole role)
		{
			ValueGuard.ThrowIfNull(role, nameof(role));
			return securityAdminService.CreateRole(role);
		}

		public Task<SecurityRole> CreateAsync(SecurityRole role)
		{
			ValueGuard.ThrowIfNull(role, nameof(role));
			return securityAdminService.CreateRoleAsync(role);
		}

		public ReadOnlyCollection<SecurityRole> GetAll()
		{
			return securityAdminService.GetAllRoles();
		}

		public Task<ReadOnlyCollection<SecurityRole>> GetAllAsync()
		{
			return securityAdminService.GetAllRolesAsync();
		}

		/// <summary>
		/// ThrowIfNegative leaves 0 and above to the service, so what an unknown id returns is
		/// decided there.
		/// </summary>
		public SecurityRole GetById(int roleId)
		{
			ValueGuard.ThrowIfNegative(roleId, nameof(roleId));
			return securityAdminService.GetRoleWithId(roleId);
		}

		public Task<SecurityRole> GetByIdAsync(int id)
		{
			ValueGuard.ThrowIfNegative(id, nameof(id));
			return securityAdminService.GetRoleWithIdAsync(id);
		}

		public void Update(SecurityRole role)
		{
			ValueGuard.ThrowIfNull(role, nameof(role));
			securityAdminService.UpdateRole(role);
		}

		public Task UpdateAsync(SecurityRole role)
		{
			ValueGuard.ThrowIfNull(role, nameof(role));
			return securityAdminService.UpdateRoleAsync(role);
		}

		/// <summary>
		/// For example, an empty sequence returns at once with no request, while three roles go out
		/// together in one UpdateRoles call.
		/// </summary>
		public void Update(IEnumerable<SecurityRole> entities)
		{
			ValueGuard.ThrowIfNull(entities, nameof(entities));
			// ToList enumerates a lazy sequence only once, so the emptiness check and the service
			// call see the same items.
			var roles = entities.ToList();
			if (!roles.Any())
			{
				return;
			}

			securityAdminService.UpdateRoles(roles);
		}

		public Task UpdateAsync(IEnumerable<SecurityRole> entities)
		{
			ValueGuard.ThrowIfNull(entities, nameof(entities));
			var roles = entities.ToList();
			if (!roles.Any())
			{
				// A completed task keeps the method awaitable when there is nothing to send.
				return Task.CompletedTask;
			}
			
			return securityAdminService.UpdateRolesAsync(roles);
		}

		public void Remove(List<SecurityRole> entity)
		{
			throw new NotImplementedException();
		}

		public void RemoveAsync(List<SecurityRole> entity)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The id goes straight to DeleteRole with no range check, unlike the lookups above.
		/// </summary>
		public void DeleteById(int id)
		{
			securityAdminService.DeleteRole(id);
		}

		public Task DeleteByIdAsync(int id)
		{
			return securityAdminService.DeleteRoleAsync(id);
		}
	}
}
