/*
 * Declares a generic repository contract with paired synchronous and Task-based create, read and
 * update members, plus a list removal. Three specialisations build on it: per-wall default
 * lookups, deletion by integer id, and a user repository adding bulk wall-role updates and removal
 * by id list. Reads return ReadOnlyCollection, which callers cannot add to or remove from.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using SecurityInfrastructure.Entities;

namespace Security.Client.Repositories
{
    /// <summary>
    /// generic repository with per-wall defaults
    /// </summary>
    public interface ISecurityRepositoryWithDefault<TEntity> : ISecurityRepository<TEntity>
    {
        ReadOnlyCollection<TEntity> GetDefaults(int wallId);

        Task<ReadOnlyCollection<TEntity>> GetDefaultsAsync(int wallId);
    }

    public interface ISecurityRepositoryWithDeleteById<TEntity> : ISecurityRepository<TEntity>
    {
        void DeleteById(int id);

        Task DeleteByIdAsync(int id);
    }

    public interface ISecurityRepository<TEntity>
    {
        TEntity Create(TEntity role);

        Task<TEntity> CreateAsync(TEntity role);

        ReadOnlyCollection<TEntity> GetAll();

        Task<ReadOnlyCollection<TEntity>> GetAllAsync();

        TEntity GetById(int id);

        Task<TEntity> GetByIdAsync(int id);

        void Update(TEntity entity);

        Task UpdateAsync(TEntity entity);

        void Update(IEnumerable<TEntity> entities);

        Task UpdateAsync(IEnumerable<TEntity> entities);

        /// <summary>
        /// Takes a concrete List rather than IEnumerable and has no async counterpart, unlike the
        /// other members.
        /// </summary>
        void Remove(List<TEntity> entity);
    }

    /// <summary>
    /// Extends ISecurityRepository&lt;SecurityUser&gt;, so implementers must also provide every
    /// generic member for users.
    /// </summary>
    public interface IUserWallRolesUpdater : ISecurityRepository<SecurityUser>
    {
        void UpdateUserRoles(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates);

        Task UpdateUserRolesAsync(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates);

        void RemoveById(List<int> userIds);
    }
}
