/*
 * Exposes walls through the repository interface by passing create, read and single-update calls
 * to the admin service given at construction. Lookups by id throw ArgumentOutOfRangeException for
 * a negative id before the service is reached, and create and update reject a null wall first. The
 * async forms return the service's tasks unawaited.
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
	public class ClientSecurityWallRepository : ISecurityRepository<SecurityWall>
	{
		private readonly ISecurityAdminService adminService;

		public ClientSecurityWallRepository(ISecurityAdminService adminService)
		{
			ValueGuard.ThrowIfNull(adminService, nameof(adminService));
			this.adminService = adminService;
		}

		public SecurityWall Create(SecurityWall wall)
		{
			ValueGuard.ThrowIfNull(wall, nameof(wall));
			return adminService.CreateWall(wall);
		}

		public Task<SecurityWall> CreateAsync(SecurityWall wall)
		{
			ValueGuard.ThrowIfNull(wall, nameof(wall));
			return adminService.CreateWallAsync(wall);
		}

		public ReadOnlyCollection<SecurityWall> GetAll()
		{
			return adminService.GetAllWalls();
		}

		public Task<ReadOnlyCollection<SecurityWall>> GetAllAsync()
		{
			return adminService.GetAllWallsAsync();
		}

		/// <summary>
		/// For example, -1 throws here while 0 goes on to GetWallWithId; the service decides what
		/// an id it does not know returns.
		/// </summary>
		public SecurityWall GetById(int id)
		{
			if(id < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(id));
			}
			return adminService.GetWallWithId(id);
		}

		/// <summary>
		/// The range check is synchronous, so a negative id throws from the call itself rather than
		/// from the task.
		/// </summary>
		public Task<SecurityWall> GetByIdAsync(int id)
		{
			if(id < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(id));
			}
			return adminService.GetWallWithIdAsync(id);
		}

		/// <summary>
		/// Nothing is returned, so any change the service makes to the wall is seen only by reading
		/// it again.
		/// </summary>
		public void Update(SecurityWall wall)
		{
			ValueGuard.ThrowIfNull(wall, nameof(wall));
			adminService.UpdateWall(wall);
		}

		public Task UpdateAsync(SecurityWall wall)
		{
			ValueGuard.ThrowIfNull(wall, nameof(wall));
			return adminService.UpdateWallAsync(wall);
		}

		public void Update(IEnumerable<SecurityWall> entities)
		{
			throw new NotImplementedException();
		}

		public Task UpdateAsync(IEnumerable<SecurityWall> entities)
		{
			throw new NotImplementedException();
		}

		public void Remove(List<SecurityWall> entity)
		{
			throw new NotImplementedException();
		}
	}
}
