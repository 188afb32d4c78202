/*
 * Reads and writes the security model (roles, users, walls, servers, permission groups,
 * permissions, sources, provider groups and secure entities) through NHibernate sessions,
 * converting caller DTOs to entities with EntityFactory and entities back to DTOs with DtoFactory.
 * The data methods put their session work in delegates passed to RunAsTransaction, which runs them
 * in a fresh TransactionWrapper and raises DatabaseChanged when the wrapper reports changes.
 * Results leave a delegate through captured locals, so a method returns that local's starting
 * value (the input, null or an empty list) when the delegate does not assign it. Users are
 * soft-deleted: removal flags them and strips their roles, reads filter them out, and creation
 * revives an existing row with the same Upn. Deleting roles, walls and permission groups first
 * detaches both sides of their associations, then deletes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using NHibernate;
using NHibernate.Util;
using NHibernate.Linq;
using NHibernate.Transform;
using Security.Data.DtoEntityMapping;
using Security.Data.Entities;
using Security.Data.Repositories;
using SecurityInfrastructure.Entities;

namespace Security.Data
{
    /// <summary>
    /// Holds five injected collaborators that are never replaced after construction; Dispose passes
    /// disposal on to the database session when that session implements IDisposable.
    /// </summary>
    public class SecurityRepository : ISecurityRepository, IDisposable
    {
        /// <summary>
        /// Composite format string: {0} receives the secure entity's Id and {1} its Name when
        /// DeleteSecureEntity finds permissions still pointing at it.
        /// </summary>
        private static readonly string CannotDeleteSecureEntityMessage =
            "The SecureEntity with id {0} and name {1} cannot be deleted as it is still referenced by other database objects";

        /// <summary>
        /// Supplies the SessionSource from which every RunAsTransaction call builds a new
        /// TransactionWrapper; it is also the one collaborator that Dispose(bool) may dispose.
        /// </summary>
        private readonly ISecurityDatabaseSession databaseSession;
        /// <summary>
        /// Builds persistent entities from DTOs; most of its sub-factories also receive the current
        /// session, while UserFactory.Create takes only the DTO.
        /// </summary>
        private readonly EntityFactory entityFactory;
        /// <summary>
        /// Builds the DTOs handed back to callers from loaded or newly saved entities;
        /// DefaultGroupFactory is the one use here that is also given the session.
        /// </summary>
        private readonly DtoFactory dtoFactory;
        /// <summary>
        /// Runs the repository's prebuilt lookups: users by id list or UPN or with roles, roles by
        /// id, permission groups by role id, and entity types by name; GetRoleById and
        /// GetEntityTypeByName return wrappers read through HasValue and Value.
        /// </summary>
        private readonly IDbQueryFacade dbQueryFacade;
        /// <summary>
        /// Stamps audit data on role entities through the session: on create, on update, and on
        /// every role loaded by UpdateUserRoles.
        /// </summary>
        private readonly IAuditor auditor;

        public SecurityRepository(
            ISecurityDatabaseSession databaseSession,
            EntityFactory entityFactory,
            DtoFactory dtoFactory,
            IDbQueryFacade dbQueryFacade,
            IAuditor auditor)
        {
            // All five collaborators are checked up front, so later delegates can dereference them
            // without null checks.
            ValueGuard.ThrowIfNull(databaseSession, "databaseSession");
            ValueGuard.ThrowIfNull(entityFactory, "entityFactory");
            ValueGuard.ThrowIfNull(dtoFactory, "dtoFactory");
            ValueGuard.ThrowIfNull(dbQueryFacade, "dbQueryFacade");
            ValueGuard.ThrowIfNull(auditor, "auditor");

            this.databaseSession = databaseSession;
            this.entityFactory = entityFactory;
            this.dtoFactory = dtoFactory;
            this.dbQueryFacade = dbQueryFacade;
            this.auditor = auditor;
        }

        /// <summary>
        /// Raised at most once per RunAsTransaction call, after all of its delegates have run, with
        /// EventArgs.Empty as the argument.
        /// </summary>
        public event EventHandler DatabaseChanged;

        /// <summary>
        /// Returns a DTO rebuilt from the saved entity so the caller sees the Id the session
        /// assigned; the local starts as the input role and is returned unchanged if the delegate
        /// never assigns it.
        /// </summary>
        public SecurityRole CreateRole(SecurityRole role)
        {
            var updatedRoleDto = role;

            SecurityRoleEntity roleEntity = null;
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                roleEntity = this.entityFactory.RoleFactory.CreateSecurityRoleEntityUsing(role, sessionArg);
                // Audit data is applied before Save, so the stamp is already on the entity when it
                // becomes persistent.
                this.auditor.SetAuditData(sessionArg, roleEntity);
                sessionArg.Save(roleEntity);
                // Get with the id Save just assigned; within the same session NHibernate answers
                // from its first-level cache, so this is the same instance that was saved.
                var createdRoleEntity = sessionArg.Get<SecurityRoleEntity>(roleEntity.Id);
                updatedRoleDto = this.dtoFactory.RoleFactory.CreateRoleDtoFrom(createdRoleEntity);
            });

            return updatedRoleDto;
        }

        /// <summary>
        /// Generic primary-key read; T must be a mapped type, and the result stays default(T), null
        /// for reference types, when no row has that id.
        /// </summary>
        public T Get<T>(int id)
        {
            T record = default(T);

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                record = sessionArg.Get<T>(id);
            });

            return record;
        }
        /// <summary>
        /// Loads every row of T with no filter or paging; the empty starting list is what comes
        /// back if the delegate never assigns.
        /// </summary>
        public IEnumerable<T> GetAll<T>() where T : class
        {
            IEnumerable<T> allRecords = new List<T>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                allRecords = sessionArg.QueryOver<T>().List();
            });

            return allRecords;
        }

        /// <summary>
        /// Builds one default permission group per stored group name, each paired with the wall of
        /// the given id.
        /// </summary>
        public IEnumerable<SecurityPermissionGroup> GetDefaultPermissionGroups(int wallId)
        {
            IList<SecurityPermissionGroup> defaultPermissionGroups = new List<SecurityPermissionGroup>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var groupNameEntities = sessionArg.QueryOver<SecurityPermissionGroupNameEntity>().List();
                // SingleOrDefault yields null when no wall has this id, and that null is passed
                // through to the factory for every group name.
                var wallEntity = sessionArg.QueryOver<SecurityWallEntity>().Where(w => w.Id == wallId).SingleOrDefault();

                foreach (var groupNameEntity in groupNameEntities)
                {
                    var defaultPermissionGroup = dtoFactory.DefaultGroupFactory.CreateFromPermissionGroupNameEntityAndSecureEntities(groupNameEntity, wallEntity, sessionArg);
                    defaultPermissionGroups.Add(defaultPermissionGroup);
                }
            });

            return defaultPermissionGroups;
        }

        /// <summary>
        /// Loads every stored permission group name and converts the whole list in one factory
        /// call.
        /// </summary>
        public IEnumerable<SecurityPermissionGroupName> GetAllPermissionGroupNames()
        {
            IEnumerable<SecurityPermissionGroupName> permissionGroupNames = new List<SecurityPermissionGroupName>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var groupNameEntities = sessionArg.QueryOver<SecurityPermissionGroupNameEntity>().List();
                permissionGroupNames = dtoFactory.GroupNameFactory.CreateSecurityPermissionGroupNameDtos(groupNameEntities);
            });

            return permissionGroupNames;
        }

        /// <summary>
        /// Loads every role entity and converts them together; the returned sequence is whatever
        /// the role factory produces.
        /// </summary>
        public IEnumerable<SecurityRole> GetAllRoles()
        {
            IEnumerable<SecurityRole> allRoles = new List<SecurityRole>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var roleEntities = sessionArg.QueryOver<SecurityRoleEntity>().List();
                allRoles = dtoFactory.RoleFactory.CreateRoleDtosFrom(roleEntities);
            });

            return allRoles;
        }

        /// <summary>
        /// Loads every server entity and converts them in one call to the server factory.
        /// </summary>
        public IEnumerable<SecurityServer> GetAllServers()
        {
            IEnumerable<SecurityServer> allServers = new List<SecurityServer>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var serverEntities = sessionArg.QueryOver<SecurityServerEntity>().List();
                allServers = dtoFactory.ServerFactory.CreateSecurityServerDtosFrom(serverEntities);
            });

            return allServers;
        }

        /// <summary>
        /// Applies a single role DTO through UpdateRoleEntity inside its own RunAsTransaction call.
        /// </summary>
        public void UpdateRole(SecurityRole roleToUpdate)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                UpdateRoleEntity(roleToUpdate, sessionArg);
            });
        }

        /// <summary>
        /// All roles are applied inside one RunAsTransaction call, so DatabaseChanged fires at most
        /// once for the whole batch.
        /// </summary>
        public void UpdateRoles(IEnumerable<SecurityRole> rolesToUpdate)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                foreach (var roleToUpdate in rolesToUpdate)
                {
                    UpdateRoleEntity(roleToUpdate, sessionArg);
                }
            });
        }

        /// <summary>
        /// Get all the users within the database
        /// </summary>
        public IEnumerable<SecurityUser> GetAllUsers()
        {
            // Fetches users together with their roles, drops soft-deleted ones, and builds each
            // DTO from name, guid, UPN and email, with the Id copied on afterwards.
            IEnumerable<SecurityUser> retVal = new List<SecurityUser>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var users = dbQueryFacade.GetUsersIncludingRoles(sessionArg);
                users = FilterOutSoftDeletedUsers(users);
                var allUserDtos = users.Select(userEntity =>
                {
                    var newUser = dtoFactory.UserFactory.Create(userEntity.Name, userEntity.Guid, userEntity.Upn, userEntity.Email);
                    newUser.Id = userEntity.Id;
                    return newUser;
                });
                // ToList forces the Select to run inside the delegate, while the session is still
                // open, rather than later when the caller enumerates.
                retVal = allUserDtos.ToList();
            });

            return retVal;
        }

        /// <summary>
        /// Loads every wall and converts them through the server factory, which also produces wall
        /// DTOs.
        /// </summary>
        public IEnumerable<SecurityWall> GetAllWalls()
        {
            IEnumerable<SecurityWall> allWalls = new List<SecurityWall>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var walls = sessionArg.QueryOver<SecurityWallEntity>().List();
                allWalls = dtoFactory.ServerFactory.CreateWallDtosFrom(walls);
            });

            return allWalls;
        }

        /// <summary>
        /// Reads the SecurityRoleGroup type directly through the generic Get, with no entity-to-DTO
        /// conversion in between.
        /// </summary>
        public SecurityRoleGroup GetCategory(int categoryId)
        {
            return Get<SecurityRoleGroup>(categoryId);
        }

        /// <summary>
        /// Loads the role entity by id and converts it with the role factory; GetPermissionByRoleId
        /// builds on this method.
        /// </summary>
        public SecurityRole GetRole(int roleId)
        {
            SecurityRole role = null;

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var roleEntity = sessionArg.Get<SecurityRoleEntity>(roleId);
                role = dtoFactory.RoleFactory.CreateRoleDtoFrom(roleEntity);
            });

            return role;
        }

        /// <summary>
        /// Returns null when no server has this id; the factory is only called for a loaded entity.
        /// </summary>
        public SecurityServer GetServer(int serverId)
        {
            SecurityServer serverDto = null;

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var serverEntity = sessionArg.Get<SecurityServerEntity>(serverId);
                if (serverEntity != null)
                {
                    serverDto = dtoFactory.ServerFactory.CreateSecurityServerDtoFrom(serverEntity);
                }
            });

            return serverDto;
        }

        /// <summary>
        /// Looks the user up through the id-list query with a single id and returns null when it is
        /// missing, is not a SecurityUserEntity, or is soft-deleted.
        /// </summary>
        public SecurityUser GetUser(int userId)
        {
            SecurityUser userDto = null;

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var users = dbQueryFacade.GetUsersById(sessionArg, new List<int> { userId });
                // FirstOrNull returns an object, hence the as cast; the ?. lets a null list from
                // the facade fall through as a null user.
                var user = users?.FirstOrNull() as SecurityUserEntity;

                user = FilterOutSoftDeletedUser(user);

                if (user != null)
                {
                    userDto = dtoFactory.UserFactory.CreateDtoFrom(user);
                }
            });

            return userDto;
        }

        /// <summary>
        /// Soft-deletes each listed user: ids with no row are skipped, and found users keep their
        /// row, which lets CreateUser or CreateUsers revive them by Upn later.
        /// </summary>
        public void RemoveUsers(IEnumerable<int> userIds)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                foreach (var userId in userIds)
                {
                    var users = dbQueryFacade.GetUsersById(sessionArg, new List<int> { userId });
                    var actualUser = users?.FirstOrNull() as SecurityUserEntity;
                    if (actualUser == null)
                        continue;

                    actualUser.IsSoftDeleted = true;
                    // Roles are removed from both sides of the association so that no role's Users
                    // collection in this session still holds the user.
                    RemoveRolesFromUser(actualUser);

                    sessionArg.SaveOrUpdate(actualUser);
                }
            });
        }

        /// <summary>
        /// Returns null when no user has this UPN or the one found is soft-deleted.
        /// </summary>
        public SecurityUser GetUserByUpn(string userPrincipalName)
        {
            SecurityUser userDto = null;

            RunAsTransaction(delegate (ISession session, ITransaction transaction)
            {
                var user = dbQueryFacade.GetUserByUpn(userPrincipalName, session);
                user = FilterOutSoftDeletedUser(user);
                // This return only leaves the delegate; userDto keeps its null starting value.
                if (user == null) return;
                userDto = dtoFactory.UserFactory.CreateDtoFrom(user);
            });

            return userDto;
        }

        /// <summary>
        /// Returns null when no wall has this id; otherwise the server factory builds the wall DTO.
        /// </summary>
        public SecurityWall GetWall(int id)
        {
            SecurityWall wallDto = null;

            RunAsTransaction(delegate (ISession session, ITransaction transaction)
            {
                var wallEntity = session.Get<SecurityWallEntity>(id);
                if (wallEntity != null)
                {
                    wallDto = dtoFactory.ServerFactory.CreateWallDtoFrom(wallEntity);
                }
            });

            return wallDto;
        }

        /// <summary>
        /// Seeds entity-type rows by name: existing names are read once, and a SecurityTypeEntity
        /// is saved only for names not already stored, so repeated calls with the same list add
        /// nothing.
        /// </summary>
        public void InitialiseSecurityEntityTypes(IEnumerable<string> entityTypeNames)
        {
            RunAsTransaction(delegate (ISession session, ITransaction transaction)
            {
                var currentEntityTypes = session.QueryOver<SecurityTypeEntity>().Select(entity => entity.Name).List<string>();
                foreach (var entityTypeName in entityTypeNames)
                {
                    // List<string>.Contains uses the default string comparer, so the match is
                    // exact and case-sensitive.
                    if (!currentEntityTypes.Contains(entityTypeName))
                    {
                        var entity = new SecurityTypeEntity(entityTypeName);
                        session.Save(entity);
                    }
                }
            });
        }

        /// <summary>
        /// Updates the entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public T Update<T>(T entity)
        {
            // SaveOrUpdate inserts a transient instance or updates a detached one; the same
            // instance is returned, so T must be a mapped type.
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                sessionArg.SaveOrUpdate(entity);
            });
            return entity;
        }

        /// <summary>
        /// Updates the entities.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="entities">The entities.</param>
        public IEnumerable<TEntity> Update<TEntity>(IEnumerable<TEntity> entities) where TEntity : class
        {
            // Materialised before the transaction so a lazy sequence is enumerated exactly once,
            // and the returned list holds the very instances that were saved.
            var entityList = entities.ToList();
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                foreach (var entity in entityList)
                {
                    sessionArg.SaveOrUpdate(entity);
                }
            });

            return entityList;
        }
        /// <summary>
        /// Creates a new wall in the database
        /// </summary>
        /// <param name="wall">The wall. The Server must exist</param>
        public SecurityWall CreateWall(SecurityWall wall)
        {
            // The wall parameter is overwritten inside the delegate with a DTO built from the
            // saved entity, so the return value carries the stored state and Id.
            SecurityWallEntity wallEntity = null;
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                wallEntity = entityFactory.WallFactory.CreateSecurityWallEntityFrom(wall, sessionArg);
                sessionArg.SaveOrUpdate(wallEntity);
                wall = dtoFactory.ServerFactory.CreateWallDtoFrom(wallEntity);
            });

            return wall;
        }
        /// <summary>
        /// Creates a new server in the database
        /// Entity Id is assigned on completion
        /// </summary>
        /// <param name="server">The server.</param>
        public SecurityServer CreateServer(SecurityServer server)
        {
            // The parameter is replaced by a DTO rebuilt from the saved entity, so the returned
            // server carries the Id assigned by Save.
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var serverEntity = entityFactory.ServerFactory.CreateSecurityServerEntityFrom(server, sessionArg);
                sessionArg.Save(serverEntity);
                server = dtoFactory.ServerFactory.CreateSecurityServerDtoFrom(serverEntity);
            });
            return server;
        }

        /// <summary>
        /// Creates a new permission into the database with the corresponding Group to which it belongs
        /// </summary>
        /// <param name="permission">The Permission object to use to create the database permission object</param>
        public SecurityPermission CreatePermission(SecurityPermission permission)
        {
            // Loads the persistent group by permission.Group.Id so the new permission entity is
            // linked to the stored group; permission.Group must therefore be non-null.
            SecurityPermission permissionDto = null;
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var permissionsGroupEntity = sessionArg.Get<SecurityPermissionGroupEntity>(permission.Group.Id);
                var permissionEntity = this.entityFactory.PermissionsFactory.CreateSecurityPermissionEntityFrom(permission, permissionsGroupEntity, sessionArg);
                sessionArg.Save(permissionEntity);
                // The returned DTO pairs the caller's group DTO with the saved entity, and
                // SetGroupActivities runs on that new DTO rather than on the input.
                permissionDto = dtoFactory.PermissionsFactory.CreateSecurityPermissionDtoFrom(permission.Group, permissionEntity);
                permissionDto.SetGroupActivities();
            });

            return permissionDto;
        }

        /// <summary>
        /// Applies add and remove role updates for many users in one transaction, loading every
        /// distinct user and every distinct role with one query each.
        /// </summary>
        public void UpdateUserRoles(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                // Materialised once because the updates are enumerated three times below.
                var enumeratedUserWallRoleUpdates = userWallRoleUpdates.ToList();

                var distinctUsers = enumeratedUserWallRoleUpdates.Select(userWallRole => userWallRole.UserId).Distinct().ToList();
                var retrievedUsers = dbQueryFacade.GetUsersById(sessionArg, distinctUsers);
                // Soft-deleted users are dropped here, so an update naming one finds no match in
                // the loop below.
                retrievedUsers = FilterOutSoftDeletedUsers(retrievedUsers);

                var distinctRoles = enumeratedUserWallRoleUpdates.SelectMany(userWallRole => userWallRole.RoleIds).Distinct().ToList();
                // IsIn turns the distinct role ids into a single IN query.
                var retrievedRoles = sessionArg.QueryOver<SecurityRoleEntity>().WhereRestrictionOn(role => role.Id).IsIn(distinctRoles).List();

                foreach (var securityRoleEntity in retrievedRoles)
                {
                    // Every loaded role is audited, whether the updates below add it to users or
                    // remove it from them.
                    this.auditor.SetAuditData(sessionArg, securityRoleEntity);
                }

                // Updates apply in input order; for example, {user 5, add, roles 1 and 2} followed
                // by {user 5, remove, role 2} leaves user 5 with role 1 added and role 2 added
                // then removed. No Save call is made, because the loaded users and roles are
                // attached to the session and their collection changes are picked up when it
                // flushes.
                foreach (var wallRoleUpdate in enumeratedUserWallRoleUpdates)
                {
                    // First throws InvalidOperationException when the update's user id was not
                    // loaded, either because no row exists or because the user is soft-deleted.
                    var retrievedUserEntity = retrievedUsers.First(user => user.Id == wallRoleUpdate.UserId);

                    if (wallRoleUpdate.AddOperation)
                    {
                        AddRoles(retrievedRoles, wallRoleUpdate, retrievedUserEntity);
                    }
                    else
                    {
                        RemoveRoles(retrievedRoles, wallRoleUpdate, retrievedUserEntity);
                    }

                }

            });
        }

        /// <summary>
        /// SetGroupActivities adjusts the DTO before it is handed to SaveOrUpdate through the
        /// generic Update, so SecurityPermission itself must be a mapped type.
        /// </summary>
        public void UpdatePermission(SecurityPermission permission)
        {
            permission.SetGroupActivities();
            Update(permission);
        }

        /// <summary>
        /// Copies only Name and Port onto the stored wall; its server and roles are left untouched,
        /// and an unknown id does nothing.
        /// </summary>
        public void UpdateWall(SecurityWall wall)
        {
            SecurityWallEntity wallEntity = null;
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                wallEntity = sessionArg.Get<SecurityWallEntity>(wall.Id);
                if (wallEntity != null)
                {
                    wallEntity.Name = wall.Name;
                    wallEntity.Port = wall.Port;
                    sessionArg.SaveOrUpdate(wallEntity);
                }
            });
        }

        /// <summary>
        /// Retrieves all SecurityPermissions Dtos that are associated with a given SecurityRole database Id
        /// </summary>
        /// <param name="roleId">The role identifier.</param>
        public IEnumerable<SecurityPermission> GetPermissionByRoleId(int roleId)
        {
            // Returns null rather than an empty sequence when no role is found; otherwise it
            // flattens every group's permissions, so groups holding 2 and 3 permissions yield 5.
            var securityRole = GetRole(roleId);
            return securityRole == null ? null : securityRole.PermissionGroups.SelectMany(group => group.GroupPermissions);
        }

        /// <summary>
        /// Retrieves a collection of SecurityPermission Dtos by the associated Database Group Id
        /// </summary>
        /// <param name="groupId">The group identifier.</param>
        public IEnumerable<SecurityPermission> GetPermissionByGroupId(int groupId)
        {
            // Stays empty when no group has this id.
            IEnumerable<SecurityPermission> permissions = Enumerable.Empty<SecurityPermission>();

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var groupEntity = sessionArg.Get<SecurityPermissionGroupEntity>(groupId);
                if (groupEntity != null)
                {
                    // A role DTO is built only when the group has a role; otherwise null is passed
                    // to the group DTO factory.
                    var roleDto = groupEntity.Role == null ? null : dtoFactory.RoleFactory.CreateRoleDtoFrom(groupEntity.Role);
                    permissions = dtoFactory.PermissionsFactory.CreateSecurityPermissionGroupDtoFrom(groupEntity, roleDto).GroupPermissions;
                }
            });

            return permissions;
        }

        /// <summary>
        /// Creates a new permission Group Database entity
        /// </summary>
        /// <param name="group">The SecurityPermissionGroup parameter</param>
        public SecurityPermissionGroup CreatePermissionGroup(SecurityPermissionGroup group)
        {
            // Creates the group entity together with a secure entity of the DefaultPermission type
            // that carries the group's name and translation id and sits on the wall of the group's
            // role.
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var createdGroupEntity = entityFactory.PermissionsFactory.CreateSecurityPermissionGroupEntityFrom(group, sessionArg);
                // The DefaultPermission type row and the created group's Role must both exist,
                // since .Value and .Role.Wall are read below without checks.
                var securityEntityType = dbQueryFacade.GetEntityTypeByName(SecurityEntityTypes.DefaultPermission, sessionArg);
                var securityEntity = new SecurityEntity(
                    group.Name,
                    group.GroupName.TranslationId,
                    securityEntityType.Value,
                    createdGroupEntity.Role.Wall);
                // The secure entity is saved before the group, and the returned DTO reuses the
                // caller's role DTO rather than rebuilding it.
                sessionArg.Save(securityEntity);

                sessionArg.Save(createdGroupEntity);
                group = dtoFactory.PermissionsFactory.CreateSecurityPermissionGroupDtoFrom(createdGroupEntity, group.Role);
            });

            return group;
        }

        public void UpdatePermissionGroup(SecurityPermissionGroup @group)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
            });
        }

        /// <summary>
        /// Creates the new category in the database.
        /// </summary>
        /// <param name="group">The Category SecurityRoleGroup object</param>
        public SecurityRoleGroup CreateRoleGroup(SecurityRoleGroup group)
        {
            // Persists the role group through the generic Update, which calls SaveOrUpdate and
            // hands back the same instance.
            return Update(group);
        }

        public void Dispose()
        {
            // Delegates to the virtual Dispose(bool), passing true.
            Dispose(true);
        }

        /// <summary>
        /// Revives or creates a user: any existing row with the same Upn is reused, even one that
        /// is not soft-deleted. Its flag is cleared and its Name and Email are replaced, while its
        /// Id and Guid are kept.
        /// </summary>
        public SecurityUser CreateUser(SecurityUser userToCreate)
        {
            SecurityUser createdUser = null;
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                // GetSoftDeletedUser throws through its guard when userToCreate.Upn is null.
                var userEntity = GetSoftDeletedUser(sessionArg, userToCreate.Upn);
                if (userEntity != null)
                {
                    userEntity = UndoSoftDelete(userEntity, userToCreate);
                }
                else
                {
                    userEntity = entityFactory.UserFactory.Create(userToCreate);
                }

                // SaveOrUpdate covers both branches: it inserts a new entity or updates the
                // revived one.
                sessionArg.SaveOrUpdate(userEntity);
                createdUser = dtoFactory.UserFactory.CreateDtoFrom(userEntity);
            });

            return createdUser;
        }

        /// <summary>
        /// Finds a provider group on a given wall by its exact name, or returns null.
        /// </summary>
        public SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityWall wall, string providerName)
        {
            SecurityProviderGroup providerGroup = null;
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                // Resolves the Provider type row first, so the entity query can filter by type id.
                var providerEntityType = sessionArg.QueryOver<SecurityTypeEntity>().Where(typeEntity => typeEntity.Name == SecurityEntityTypes.Provider).SingleOrDefault();
                var entities = sessionArg
                    .QueryOver<SecurityEntity>()
                    .Where(entity => entity.EntityType.Id == providerEntityType.Id)
                    .Where(entity => entity.Wall.Id == wall.Id)
                    .List();

                // Matching by name is done in memory after the query and is case-sensitive through
                // string.Equals; the as cast leaves null when the factory returns some other type.
                var providerEntity = entities == null ? null : entities.FirstOrDefault(x => x.Name.Equals(providerName));
                if (providerEntity != null)
                {
                    providerGroup = dtoFactory.ProviderGroupFactory.CreateDtoFromEntity(providerEntity) as SecurityProviderGroup;
                }
            });

            return providerGroup;
        }

        /// <summary>
        /// After saving, the assigned Id is written back onto the caller's object, and that same
        /// instance is returned.
        /// </summary>
        public SecurityProviderGroup CreateProviderGroup(SecurityProviderGroup providerGroup)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var providerEntity = entityFactory.ProviderGroupFactory.CreateProviderGroupEntityUsing(providerGroup, sessionArg);
                sessionArg.SaveOrUpdate(providerEntity);
                providerGroup.Id = providerEntity.Id;
            });
            return providerGroup;
        }

        /// <summary>
        /// Adds a user row that is soft-deleted from the start, which CreateUser or CreateUsers can
        /// later revive by Upn.
        /// </summary>
        public void CreateSoftDeletedUser(SecurityUser userToAdd)
        {
            ValueGuard.ThrowIfNull(userToAdd, "userToAdd");
            ValueGuard.ThrowIfNull(userToAdd.Upn, "Upn");

            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var userEntity = GetSoftDeletedUser(sessionArg, userToAdd.Upn);
                // Any existing row with this Upn, deleted or not, means nothing is added.
                if (userEntity != null) return;

                userEntity = entityFactory.UserFactory.Create(userToAdd);
                userEntity.IsSoftDeleted = true;

                sessionArg.Save(userEntity);
            });
        }

        /// <summary>
        /// Creates or revives each user in one transaction, with the same Upn rule as CreateUser;
        /// no DTOs or Ids are returned.
        /// </summary>
        public void CreateUsers(IEnumerable<SecurityUser> usersToAdd)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                foreach (var userToAdd in usersToAdd)
                {
                    // A revived entity is already attached to the session, so its changed fields
                    // are flushed along with it.
                    var userEntity = GetSoftDeletedUser(sessionArg, userToAdd.Upn);
                    if (userEntity != null)
                    {
                        userEntity = UndoSoftDelete(userEntity, userToAdd);
                    }
                    else
                    {
                        userEntity = entityFactory.UserFactory.Create(userToAdd);
                    }

                    sessionArg.Save(userEntity);
                }

            });
        }

        /// <summary>
        /// Saves the source entity only when the factory returns one; a null from the factory is
        /// silently ignored.
        /// </summary>
        public void CreateSecuritySource(SecuritySource source)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var sourceEntity = entityFactory.SourceFactory.CreateSecuritySourceEntityFrom(source, sessionArg);
                if (sourceEntity != null)
                {
                    sessionArg.Save(sourceEntity);
                }
            });
        }

        /// <summary>
        /// Sources are stored as SecurityEntity rows, so the lookup uses that type; an unknown id
        /// does nothing.
        /// </summary>
        public void RemoveSource(SecuritySource source)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var securitySourceEntity = sessionArg.Get<SecurityEntity>(source.Id);
                if (securitySourceEntity != null)
                {
                    // The wall link is cleared and the entity saved before the delete is issued.
                    securitySourceEntity.Wall = null;
                    sessionArg.SaveOrUpdate(securitySourceEntity);
                    sessionArg.Delete(securitySourceEntity);
                }
            });
        }

        /// <summary>
        /// A single query joins each entity on the wall to its type and keeps only those whose type
        /// name is Source.
        /// </summary>
        public IEnumerable<SecuritySource> GetSourcesByWall(int wallId)
        {
            var retVal = new List<SecuritySource>();
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var sourceEntities = sessionArg.QueryOver<SecurityEntity>().Where(sourceEntity => sourceEntity.Wall.Id == wallId).JoinQueryOver(sourceEntity => sourceEntity.EntityType).Where(typeEntity => typeEntity.Name == SecurityEntityTypes.Source).List();
                retVal.AddRange(sourceEntities.Select(sourceEntity => dtoFactory.SourceFactory.CreateSourceDtoFrom(sourceEntity)));
            });
            return retVal;
        }

        /// <summary>
        /// Merge copies the detached DTO's state onto the persistent instance with the same id; the
        /// caller's object itself stays detached.
        /// </summary>
        public void UpdateSecuritySource(SecuritySource source)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var securitySource = sessionArg.Get<SecuritySource>(source.Id);
                if (securitySource != null)
                {
                    sessionArg.Merge(source);
                }
            });
        }

        /// <summary>
        /// Returns the sources whose ProviderGroupName equals the name of the provider entity with
        /// this id; the result is empty when that id is not a provider.
        /// </summary>
        public IEnumerable<SecuritySource> GetSourcesByProviderGroup(int providerId)
        {
            var allProviderSources = new List<SecuritySource>();
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var providerEntityType = sessionArg.QueryOver<SecurityTypeEntity>().Where(typeEntity => typeEntity.Name == SecurityEntityTypes.Provider).SingleOrDefault();
                var providerEntity = sessionArg
                    .QueryOver<SecurityEntity>()
                    .Where(entity => entity.EntityType.Id == providerEntityType.Id)
                    .Where(entity => entity.Id == providerId)
                    .SingleOrDefault();

                if (providerEntity != null)
                {
                    var sourceEntityType = sessionArg.QueryOver<SecurityTypeEntity>().Where(typeEntity => typeEntity.Name == SecurityEntityTypes.Source).SingleOrDefault();
                    // All Source-typed entities are loaded regardless of wall and are filtered in
                    // memory below.
                    var sourceEntities = sessionArg
                        .QueryOver<SecurityEntity>()
                        .Where(entity => entity.EntityType.Id == sourceEntityType.Id)
                        .List();

                    foreach (var sourceEntity in sourceEntities)
                    {
                        // The comparison is exact and case-sensitive; for provider name P1, a
                        // source labelled p1 or one with no provider name is left out.
                        if (sourceEntity.ProviderGroupName?.Equals(providerEntity.Name) ?? false)
                        {
                            allProviderSources.Add(dtoFactory.SourceFactory.CreateDtoFromEntity(sourceEntity) as SecuritySource);
                        }
                    }
                }
            });

            return allProviderSources;
        }

        /// <summary>
        /// After saving, the assigned Id is copied back onto the caller's object, which is then
        /// returned.
        /// </summary>
        public SecurityWallRoleSources CreateWallRoleSources(SecurityWallRoleSources wallRoleSources)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var wallRoleSourcesEntity = entityFactory.WallRoleSourcesFactory.CreateWallRoleSourcesEntityFrom(wallRoleSources, sessionArg);
                sessionArg.Save(wallRoleSourcesEntity);
                wallRoleSources.Id = wallRoleSourcesEntity.Id;
            });
            return wallRoleSources;
        }

        /// <summary>
        /// Get-or-create: an existing name with the same item type is reused, so repeated calls
        /// with the same values return the same stored record.
        /// </summary>
        public SecurityPermissionGroupName CreatePermissionGroupName(SecurityPermissionGroupName groupName)
        {
            ValueGuard.ThrowIfNull(groupName, "groupName");
            var groupNameDto = groupName;
            RunAsTransaction(delegate (ISession session, ITransaction transaction)
            {
                // SingleOrDefault throws if more than one stored name matches both Name and item
                // type.
                var groupNameEntity = session.Query<SecurityPermissionGroupNameEntity>().SingleOrDefault(nameEntity => nameEntity.Name == groupName.Name
                    && nameEntity.PermissionGroupItemType.Name == groupName.ItemType);

                if (groupNameEntity == null)
                {
                    groupNameEntity = entityFactory.GroupNameFactory.CreatePermissionGroupNameEntityUsing(groupName, session);
                    session.Save(groupNameEntity);
                }

                groupNameDto = dtoFactory.GroupNameFactory.CreateSecurityPermissionsGroupNameDto(groupNameEntity);
            });
            return groupNameDto;
        }

        /// <summary>
        /// Create a new secure entity with the specified entity type.
        /// RunAsTransaction will return changed results if updates occur.
        /// </summary>
        public SecurityEntityDto CreateSecureEntity(SecurityEntityDto entityDto)
        {
            // Finds the wall from the DTO and then creates or updates one secure entity on it
            // through AddSecurityEntityToDb.
            ValueGuard.ThrowIfNull(entityDto, "entityDto");
            ValueGuard.ThrowIfNullOrEmpty(entityDto.WallName, "WallName");

            var entityDoResult = entityDto;
            RunAsTransaction(delegate (ISession session, ITransaction transaction)
            {
                // Wall name, port and server name are compared case-insensitively through ToUpper;
                // Single throws when no wall or more than one wall matches.
                var wallEntity = session.Query<SecurityWallEntity>().Single(wall => entityDto.WallName.ToUpper() == wall.Name.ToUpper()
                    && entityDto.WallPortNumber.ToUpper() == wall.Port.ToUpper()
                    && entityDto.ServerName.ToUpper() == wall.Server.Name.ToUpper());

                entityDoResult = AddSecurityEntityToDb(entityDto, session, wallEntity);
            });
            return entityDoResult;
        }

        public IEnumerable<SecurityEntityDto> CreateSecureEntities(IEnumerable<SecurityEntityDto> entityDtos)
        {
            ValueGuard.ThrowIfNull(entityDtos, "entityDtos");
            // Empty input returns at once, without opening a transaction.
            if (!entityDtos.Any())
            {
                return Enumerable.Empty<SecurityEntityDto>();
            }

            var returnedDtos = new List<SecurityEntityDto>();

            // create a unique identifier from wall name, port name and server name
            var uniqueWalls = entityDtos.Select(entityDto => entityDto.WallName.ToUpper() + entityDto.WallPortNumber.ToUpper() + entityDto.ServerName.ToUpper()).Distinct().ToList();

            RunAsTransaction(delegate (ISession session, ITransaction transaction)
            {
                // Fetch all the walls in one go, rather than per entry

                var queriedWalls = session.Query<SecurityWallEntity>().Where(wall => uniqueWalls.Contains(wall.Name.ToUpper() +
                                                                              wall.Port.ToUpper() +
                                                                              wall.Server.Name.ToUpper())).ToList();
                foreach (var entityDto in entityDtos)
                {
                    // The in-memory Single compares each field on its own, so the concatenation
                    // clash above still resolves to one wall, and it throws when none or several
                    // match.
                    var wallEntity = queriedWalls.Single(wall => entityDto.WallName.ToUpper() == wall.Name.ToUpper()
                                                                    && entityDto.WallPortNumber.ToUpper() == wall.Port.ToUpper()
                                                                    && entityDto.ServerName.ToUpper() == wall.Server.Name.ToUpper());

                    var createdEntityDto = AddSecurityEntityToDb(entityDto, session, wallEntity);
                    returnedDtos.Add(createdEntityDto);
                }
            });

            return returnedDtos;
        }

        /// <summary>
        /// Deletes the secure entity.
        /// </summary>
        /// <param name="secureEntity">The secure entity.</param>
        public void DeleteSecureEntity(SecurityEntity secureEntity)
        {
            // Deletes one secure entity unless permissions still reference it; an id with no row
            // is ignored.
            ValueGuard.ThrowIfNull(secureEntity, "secureEntity");

            RunAsTransaction(delegate (ISession session, ITransaction transaction)
            {
                var retrievedSecurityEntity = session.Get<SecurityEntity>(secureEntity.Id);
                if (retrievedSecurityEntity == null)
                {
                    return;
                }

                if (session.QueryOver<SecurityPermissionEntity>().Where(permission => permission.Entity.Id == secureEntity.Id).List().Any())
                {
                    // The message is formatted from the Id and Name of the object passed in, not
                    // from the loaded entity.
                    throw new InvalidOperationException(string.Format(
                        CannotDeleteSecureEntityMessage,
                        secureEntity.Id,
                        secureEntity.Name
                        ));
                }

                session.Delete(retrievedSecurityEntity);
            });
        }

        /// <summary>
        /// Deletes the role associated with a role id
        /// </summary>
        public void DeleteRole(int roleId)
        {
            // A missing role or an administrator role is left as is. Otherwise users are unlinked,
            // the role leaves its wall, its permission groups are detached and deleted, and only
            // then is the role deleted.
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                var retrievedRole = dbQueryFacade.GetRoleById(sessionArg, roleId);
                if (!retrievedRole.HasValue || retrievedRole.Value.IsAdministrator)
                {
                    return;
                }

                var role = retrievedRole.Value;
                RemoveUsersFromRole(sessionArg, role);
                role.Wall?.RemoveRole(role);

                RemoveAndDeletePermissionGroups(sessionArg, role);

                // Don't delete the administrator role
                if (!role.IsAdministrator)
                {
                    sessionArg.Delete(role);
                }
            });
        }

        /// <summary>
        /// Deletes the wall and installation associated with a wall id
        /// </summary>
        public void DeleteWall(int wallId)
        {
            RunAsTransaction(delegate (ISession sessionArg, ITransaction transaction)
            {
                // An id with no wall row makes the whole call do nothing.
                var wallEntity = sessionArg.Get<SecurityWallEntity>(wallId);
                if (wallEntity == null)
                {
                    return;
                }
                // Remove the wall entity from the server before deleting it
                // If this is not done the server will end up with a
                // null object reference when its wall is retrieved
                RemoveWallFromServerEntity(sessionArg, wallEntity);

                // Every secure entity on the wall is deleted before the wall's roles and the wall
                // itself.
                DeleteWallSecureEntities(sessionArg, wallId);

                // Roles are unlinked from their users and role groups before each is deleted.
                DeleteWallRoles(sessionArg, wallEntity.Roles);

                sessionArg.Delete(wallEntity);
            });
        }

        /// <summary>
        /// disposeManaged is not consulted; the session is disposed only when it implements
        /// IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposeManaged)
        {
            var disposableDatabase = databaseSession as IDisposable;
            disposableDatabase?.Dispose();
        }

        /// <summary>
        /// Detaches the user from every role on both sides; a null Roles collection is skipped.
        /// </summary>
        private void RemoveRolesFromUser(SecurityUserEntity user)
        {
            ValueGuard.ThrowIfNull(user, "user");

            if (user.Roles != null)
            {
                foreach (var securityRoleEntity in user.Roles)
                {
                    securityRoleEntity.Users.Remove(user);
                }

                // Cleared only after the loop, because clearing first would leave nothing to walk.
                user.Roles.Clear();
            }
        }

        /// <summary>
        /// Despite the name, this matches any user with the Upn, deleted or not; SingleOrDefault
        /// throws if two rows share a Upn.
        /// </summary>
        private SecurityUserEntity GetSoftDeletedUser(ISession sessionArg, string userUpn)
        {
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");
            ValueGuard.ThrowIfNull(userUpn, "userUpn");

            return sessionArg.QueryOver<SecurityUserEntity>()
                .Where(u => u.Upn == userUpn)
                .SingleOrDefault();
        }

        /// <summary>
        /// Only the flag, Name and Email change; Upn, Guid, Id and roles are kept, and the same
        /// instance is returned.
        /// </summary>
        private SecurityUserEntity UndoSoftDelete(SecurityUserEntity existingUserEntity, SecurityUser newUserDto)
        {
            ValueGuard.ThrowIfNull(existingUserEntity, "existingUserEntity");
            ValueGuard.ThrowIfNull(newUserDto, "newUserDto");
            existingUserEntity.IsSoftDeleted = false;
            existingUserEntity.Name = newUserDto.Name;
            existingUserEntity.Email = newUserDto.Email;
            return existingUserEntity;
        }

        /// <summary>
        /// A null list gives null; otherwise a new list without null or soft-deleted entries, so
        /// active A, deleted B and null give just A.
        /// </summary>
        private IList<SecurityUserEntity> FilterOutSoftDeletedUsers(IList<SecurityUserEntity> users)
        {
            if (users == null)
                return null;

            return users.Select(FilterOutSoftDeletedUser)
                .Where(filteredUser => filteredUser != null).ToList();
        }

        private SecurityUserEntity FilterOutSoftDeletedUser(SecurityUserEntity user)
        {
            return user == null || user.IsSoftDeleted ? null : user;
        }

        /// <summary>
        /// Walks the query result rather than the role's own collection, so removing from that
        /// collection inside the loop does not change the sequence being enumerated.
        /// </summary>
        private void RemoveAndDeletePermissionGroups(ISession sessionArg, SecurityRoleEntity roleEntity)
        {
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");
            ValueGuard.ThrowIfNull(roleEntity, "roleEntity");

            var permissionGroupEntities = dbQueryFacade.GetSecurityPermissionGroupsByRoleId(sessionArg, roleEntity.Id);
            foreach (var permissionGroupEntity in permissionGroupEntities)
            {
                roleEntity.PermissionGroups.Remove(permissionGroupEntity);
                permissionGroupEntity.Role = null;
                // Each group is unlinked from the role and saved before it is deleted.
                sessionArg.SaveOrUpdate(permissionGroupEntity);
                sessionArg.Delete(permissionGroupEntity);
            }
        }

        /// <summary>
        /// Detaches the role from every user on both sides, walking Users before clearing it.
        /// </summary>
        private void RemoveUsersFromRole(ISession sessionArg, SecurityRoleEntity roleEntity)
        {
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");
            ValueGuard.ThrowIfNull(roleEntity, "roleEntity");

            foreach (var userEntity in roleEntity.Users)
            {
                userEntity.Roles.Remove(roleEntity);
            }

            roleEntity.Users.Clear();
        }

        private void RemoveWallFromServerEntity(ISession sessionArg, SecurityWallEntity wallEntity)
        {
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");
            ValueGuard.ThrowIfNull(wallEntity, "wallEntity");

            // SingleOrDefault expects at most one server to hold the wall, and throws if two do.
            var serverEntity = sessionArg.Query<SecurityServerEntity>().SingleOrDefault(server => server.Walls.Contains(wallEntity));
            if (serverEntity != null)
            {
                serverEntity.Walls.Remove(wallEntity);
                sessionArg.SaveOrUpdate(serverEntity);
            }
        }

        private void DeleteWallSecureEntities(ISession sessionArg, int wallId)
        {
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");

            // Deletes every secure entity linked to the wall, whatever its type: sources,
            // providers and default-permission entities alike.
            var securityEntitiesOnWall = sessionArg.QueryOver<SecurityEntity>().Where(entity => entity.Wall.Id == wallId).List();
            foreach (var securityEntity in securityEntitiesOnWall)
            {
                sessionArg.Delete(securityEntity);
            }
        }

        private void DeleteWallRoles(ISession sessionArg, ISet<SecurityRoleEntity> roles)
        {
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");
            ValueGuard.ThrowIfNull(roles, "roles");

            // For each role, the user side of each link is removed and the role leaves its group,
            // when it has one, before the delete.
            foreach (var securityRoleEntity in roles)
            {
                var users = securityRoleEntity.Users;
                foreach (var userEntity in users)
                {
                    userEntity.Roles.Remove(securityRoleEntity);
                }

                var roleGroup = securityRoleEntity.Group;
                roleGroup?.Roles.Remove(securityRoleEntity);

                sessionArg.Delete(securityRoleEntity);
            }
        }

        /// <summary>
        /// Builds permissions on a newly saved secure entity for each permission group on the
        /// entity's wall whose item type matches the entity's type.
        /// </summary>
        private void CreatePermissionsForSecureEntity(ISession session, SecurityEntity securityEntity, SecurityWallEntity wallEntity)
        {
            // Roles are loaded into a list, so everything after this line is evaluated in memory.
            var rolesOnTheWall = session.Query<SecurityRoleEntity>().Where(role => role.Wall.Id == wallEntity.Id).ToList();
            var permissionsGroupsOnTheWall = from role in rolesOnTheWall
                                             from permissionsGroup in role.PermissionGroups
                                             select permissionsGroup;

            // For source we need to create the permission groups from groups with the same item type and the same provider group name
            var matchingPermissionGroups = from @group in permissionsGroupsOnTheWall
                                           where securityEntity.EntityType.Name.ToUpper() == @group.GroupName.PermissionGroupItemType.Name.ToUpper()
                                           select @group;
            // A Source entity with a provider group name is further limited to groups whose name
            // equals it exactly, so a Source group named P matches provider P while one named Q
            // does not.
            if (securityEntity.EntityType.Name == SecurityEntityTypes.Source && !string.IsNullOrWhiteSpace(securityEntity.ProviderGroupName))
            {
                matchingPermissionGroups = from @group in matchingPermissionGroups
                                           where @group.GroupName.Name == securityEntity.ProviderGroupName
                                           select @group;
            }

            // Evaluates the deferred chain once before the loop.
            matchingPermissionGroups = matchingPermissionGroups.ToList();

            foreach (var securityPermissionGroup in matchingPermissionGroups)
            {
                // Each new permission is tied to its group through SetGroup rather than saved on
                // its own here.
                var newPermission = new SecurityPermissionEntity(securityEntity, securityPermissionGroup);
                newPermission.SetGroup(securityPermissionGroup);
            }
        }

        /// <summary>
        /// Copies a role DTO onto its persistent entity: scalar fields, the role group, the wall if
        /// it changed, and each activity's PermissionGranted; auditing comes last.
        /// </summary>
        private void UpdateRoleEntity(SecurityRole roleToUpdate, ISession sessionArg)
        {
            // A transient entity is built from the DTO only to read the values the factory
            // resolves; the persistent entity is what gets changed.
            var roleEntity = this.entityFactory.RoleFactory.CreateSecurityRoleEntityUsing(roleToUpdate, sessionArg);
            var retrievedRoleEntity = sessionArg.Get<SecurityRoleEntity>(roleToUpdate.Id);
            retrievedRoleEntity.Id = roleEntity.Id;
            retrievedRoleEntity.Description = roleEntity.Description;
            // Load returns a reference for the role group id without forcing a select.
            retrievedRoleEntity.Group = roleEntity.Group == null ? null : sessionArg.Load<SecurityRoleGroupEntity>(roleEntity.Group.Id);
            retrievedRoleEntity.Name = roleEntity.Name;

            var updatedWallId = roleToUpdate.Wall.Id;
            var existingWall = retrievedRoleEntity.Wall;
            // Reads existingWall.Id, so the stored role must have a wall and roleToUpdate.Wall
            // must be non-null.
            if (existingWall.Id != updatedWallId)
            {
                retrievedRoleEntity.RemoveFromWall(retrievedRoleEntity.Wall);
                var wallEntity = sessionArg.Get<SecurityWallEntity>(updatedWallId);
                retrievedRoleEntity.AddToWall(wallEntity);
            }

            // Walks the stored tree and matches DTO groups, permissions and activities by Id;
            // First throws when the DTO lacks one, extra DTO items are ignored, and only
            // PermissionGranted is copied, so group 4, permission 9, activity 20 set to true makes
            // that activity true.
            foreach (var rolePermissionGroup in retrievedRoleEntity.PermissionGroups)
            {
                var updatedPermissionGroup =
                    roleToUpdate.PermissionGroups.First(
                        permissionGroup => permissionGroup.Id == rolePermissionGroup.Id);

                foreach (var rolePermission in rolePermissionGroup.Permissions)
                {
                    var updatedPermission =
                        updatedPermissionGroup.GroupPermissions.First(
                            permission => permission.Id == rolePermission.Id);

                    foreach (var roleActivity in rolePermission.PermissionActivities)
                    {
                        var updatedActivity =
                            updatedPermission.PermissionActivities.First(
                                activity => activity.Id == roleActivity.Id);

                        roleActivity.PermissionGranted = updatedActivity.PermissionGranted;
                    }
                }
            }

            auditor.SetAuditData(sessionArg, retrievedRoleEntity);
        }

        /// <summary>
        /// Every delegate passed goes into one new TransactionWrapper built from the session
        /// source, and all of them run in a single ExecuteOperations call.
        /// </summary>
        private void RunAsTransaction(params TransactionWrapper.OperationDelegate[] operationDelegates)
        {
            var transactionWrapper = new TransactionWrapper(databaseSession.SessionSource);
            foreach (var del in operationDelegates)
            {
                transactionWrapper.AddOperation(del);
            }

            var operationsChangedDatabase = transactionWrapper.ExecuteOperations().ResultedInDatabaseChanges;
            if (operationsChangedDatabase)
            {
                // Raised only when the wrapper reports that the operations changed the database;
                // the null-conditional Invoke allows there to be no subscribers.
                DatabaseChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Create-or-update for one secure entity: the match uses type name, the wall's name, port,
        /// server name and server address, the entity name without regard to case, and the provider
        /// group name exactly.
        /// </summary>
        private SecurityEntityDto AddSecurityEntityToDb(SecurityEntityDto entityDto, ISession session, SecurityWallEntity wallEntity)
        {
            var securityEntity = session.Query<SecurityEntity>().SingleOrDefault(e => e.EntityType.Name == entityDto.EntityType
                && e.Wall.Name == wallEntity.Name
                && e.Wall.Port == wallEntity.Port
                && e.Wall.Server.Name == wallEntity.Server.Name
                && e.Wall.Server.Address == wallEntity.Server.Address
                && e.Name.ToUpper() == entityDto.Name.ToUpper()
                && e.ProviderGroupName == entityDto.ProviderName);

            if (securityEntity == null)
            {
                securityEntity = entityFactory.SecureEntityFactory.CreateSecurityEntityFrom(entityDto, session);
                // Saved before its permissions are built, so the entity is already persistent when
                // the new permissions refer to it.
                session.Save(securityEntity);
                CreatePermissionsForSecureEntity(session, securityEntity, wallEntity);
            }
            else
            {
                // An existing match only has its Translation refreshed; no permissions are added
                // for it.
                securityEntity = UpdateSecurityEntity(securityEntity, entityDto, session);
            }

            return dtoFactory.SecureEntityFactory.CreateSecureEntityDtoFrom(securityEntity);
        }

        private SecurityEntity UpdateSecurityEntity(SecurityEntity securityEntity, SecurityEntityDto entityDto, ISession session)
        {
            // Translation is the only field compared, and SaveOrUpdate runs only when it differs;
            // other DTO fields are ignored.
            if (securityEntity.Translation != entityDto.Translation)
            {
                securityEntity.Translation = entityDto.Translation;
                session.SaveOrUpdate(securityEntity);
            }

            return securityEntity;
        }

        private void RemoveRoles(
            IEnumerable<SecurityRoleEntity> updatedRoles,
            SecurityUserWallRoleUpdate wallRoleUpdate,
            SecurityUserEntity updatedUser)
        {
            foreach (var roleId in wallRoleUpdate.RoleIds)
            {
                // Each id is looked up among the roles UpdateUserRoles loaded; First throws when a
                // requested role id has no row.
                updatedUser.RemoveRole(updatedRoles.First(role => role.Id == roleId));
            }
        }

        private void AddRoles(
            IEnumerable<SecurityRoleEntity> updatedRoles,
            SecurityUserWallRoleUpdate wallRoleUpdate,
            SecurityUserEntity updatedUser)
        {
            foreach (var roleId in wallRoleUpdate.RoleIds)
            {
                // Same lookup as in RemoveRoles; an id with no stored role makes First throw
                // InvalidOperationException.
                updatedUser.AddRole(updatedRoles.First(role => role.Id == roleId));
            }
        }
    }
}
