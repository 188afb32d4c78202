/*
 * Exposes servers through the repository interface by passing create, read and single-update calls
 * to the admin service held since construction. Lookups by id throw ArgumentOutOfRangeException
 * for a negative id before any service call. Create and update reject a null server first. The
 * async variants return the service's tasks unawaited.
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
	public class ClientSecurityServerRepository : ISecurityRepository<SecurityServer>
	{
		private readonly ISecurityAdminService securityAdminService;

		public ClientSecurityServerRepository(ISecurityAdminService securityAdminService)
		{
			this.securityAdminService = securityAdminService;
			ValueGuard.ThrowIfNull(securityAdminService, nameof(securityAdminService));
		}

		public SecurityServer Create(SecurityServer server)
		{
			ValueGuard.ThrowIfNull(server, nameof(server));
			return securityAdminService.CreateServer(server);
		}

		public Task<SecurityServer> CreateAsync(SecurityServer server)
		{
			ValueGuard.ThrowIfNull(server, nameof(server));
			return securityAdminService.CreateServerAsync(server);
		}

		public ReadOnlyCollection<SecurityServer> GetAll()
		{
			return securityAdminService.GetAllServers();
		}

		public Task<ReadOnlyCollection<SecurityServer>> GetAllAsync()
		{
			return securityAdminService.GetAllServersAsync();
		}

		/// <summary>
		/// For example, -1 throws here and 0 goes on to GetServerWithId; the service decides what
		/// an id it does not know returns.
		/// </summary>
		public SecurityServer GetById(int id)
		{
			if(id < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(id));
			}
			return securityAdminService.GetServerWithId(id);
		}

		/// <summary>
		/// The range check runs before the task is returned, so a negative id throws from this call
		/// itself rather than from the returned task.
		/// </summary>
		public Task<SecurityServer> GetByIdAsync(int id)
		{
			if(id < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(id));
			}
			return securityAdminService.GetServerWithIdAsync(id);
		}

		/// <summary>
		/// Nothing is returned, so a change the service makes to the server is not read back here.
		/// </summary>
		public void Update(SecurityServer server)
		{
			ValueGuard.ThrowIfNull(server, nameof(server));
			securityAdminService.UpdateServer(server);
		}

		public Task UpdateAsync(SecurityServer server)
		{
			ValueGuard.ThrowIfNull(server, nameof(server));
			return securityAdminService.UpdateServerAsync(server);
		}

		public void Update(IEnumerable<SecurityServer> entities)
		{
			throw new NotImplementedException();
		}

		public Task UpdateAsync(IEnumerable<SecurityServer> entities)
		{
			throw new NotImplementedException();
		}

		public void Remove(List<SecurityServer> entity)
		{
			throw new NotImplementedException();
		}
	}
}
