using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using Castle.Windsor;
using Core.Language;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Security.Data;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using Xunit;

namespace Security.Service.Tests
{
    public sealed class SecurityAdminServiceTests : IDisposable
    {
        private readonly string folder;
        private readonly IWindsorContainer container;
        private readonly ISecurityAdminService service;
        private readonly SecurityServer server;
        private readonly SecurityWall wall;

        public SecurityAdminServiceTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "security-service-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            container = SecurityServerContainer.Build();
            var config = container.Resolve<IConfig>();
            config.SaveAppSetting("SecurityDBName", Path.Combine(folder, "security.db"));
            config.SaveAppSetting("LDAPRoot", $"LDAP://127.0.0.1:{FreePort()}/DC=example,DC=test");
            container.Resolve<ISecurityDatabaseSession>().Initialise();
            service = container.Resolve<ISecurityAdminService>();
            service.InitialiseSecurityEntityTypes(new[]
            {
                SecurityEntityTypes.Wall, SecurityEntityTypes.Provider, SecurityEntityTypes.Source, SecurityEntityTypes.DefaultPermission
            });

            // Every change of a role is audited under the calling administrator, who is a user here.
            service.CreateUser(new SecurityUser("Admin", "\\00\\01", SecurityServerContainer.AdministratorCaller.UserPrincipalName,
                                                SecurityServerContainer.AdministratorCaller.UserPrincipalName));
            server = service.CreateServer(new SecurityServer("SERVER1", new Uri("net.tcp://server1:8081/")));
            wall = new SecurityWall("Wall 1", "8081");
            server.AddWall(wall);
            service.CreateWall(wall);
            wall = service.GetWall("Wall 1", "8081");
        }

        public void Dispose()
        {
            container.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void RoleIsCreatedUpdatedAndDeleted()
        {
            var role = service.CreateRole(new SecurityRole("Operators", "Wall operators", wall));
            Assert.Equal("Operators", service.GetRoleWithId(role.Id).Name);

            role.Description = "Operators of wall 1";
            service.UpdateRole(role);
            Assert.Equal("Operators of wall 1", service.GetRoleWithId(role.Id).Description);

            service.DeleteRole(role.Id);
            Assert.DoesNotContain(service.GetAllRoles(), r => r.Id == role.Id);

            // The administrator role is not deleted, and keeps its users and wall.
            var administrators = service.CreateRole(new SecurityAdministratorRole("Administrators", "Wall administrators", wall));
            var admin = service.GetAllUsers().Single();
            service.UpdateUserRoles(new[] { new SecurityUserWallRoleUpdate(admin.Id, wall.Id, new[] { administrators.Id }) });
            service.DeleteRole(administrators.Id);
            Assert.Contains(service.GetUserWithId(admin.Id).Roles, r => r.Id == administrators.Id);
            Assert.Equal(wall.Id, service.GetRoleWithId(administrators.Id).Wall.Id);
        }

        [Fact]
        public void WallAndServerAreCreatedAndFound()
        {
            Assert.Contains(service.GetAllServers(), s => s.Id == server.Id && s.Name == "SERVER1");
            Assert.NotNull(wall);
            Assert.Equal("SERVER1", service.GetWallWithId(wall.Id).Server.Name);
            Assert.Equal("SERVER1", service.GetServerWithId(server.Id).Name);
            Assert.Null(service.GetWall("Wall 1", "9999"));

            // A new wall is created with a new role of its own (the role adds itself to the wall).
            var wall2 = new SecurityWall("Wall 2", "8082");
            server.AddWall(wall2);
            new SecurityRole("Operators", "Wall operators", wall2);
            service.CreateWall(wall2);
            Assert.Contains(service.GetWall("Wall 2", "8082").Roles, r => r.Name == "Operators");
        }

        [Fact]
        public void UsersAreCreatedGivenRolesAndRemoved()
        {
            var user = service.CreateUser(new SecurityUser("Ann", "\\01\\02", "ann@example.test", "ann@example.test"));
            Assert.Equal("ann@example.test", service.GetUserWithId(user.Id).Email);

            // The administration client updates a user through its roles on a wall.
            var role = service.CreateRole(new SecurityRole("Operators", "Wall operators", wall));
            service.UpdateUserRoles(new[] { new SecurityUserWallRoleUpdate(user.Id, wall.Id, new[] { role.Id }) });
            Assert.Contains(service.GetUserWithId(user.Id).Roles, r => r.Id == role.Id);
            service.UpdateUserRoles(new[] { new SecurityUserWallRoleUpdate(user.Id, wall.Id, new[] { role.Id }) { AddOperation = false } });
            Assert.DoesNotContain(service.GetUserWithId(user.Id).Roles, r => r.Id == role.Id);

            service.RemoveUsers(new[] { user.Id });
            Assert.DoesNotContain(service.GetAllUsers(), u => u.Id == user.Id);
        }

        [Fact]
        public void UsersAfterAnIdWithNoUserAreStillRemoved()
        {
            var user = service.CreateUser(new SecurityUser("Ann", "\\01\\02", "ann@example.test", "ann@example.test"));

            // No stored user has the id 0.
            service.RemoveUsers(new[] { 0, user.Id });
            Assert.DoesNotContain(service.GetAllUsers(), u => u.Id == user.Id);
        }

        [Fact]
        public void RoleIsCreatedWithItsPermissionGroups()
        {
            var groupName = service.CreatePermissionGroupName(new SecurityPermissionGroupName("Sources", SecurityEntityTypes.Source));
            var entity = service.AddSecurableEntity(
                new SecurityEntityDto("Camera 1", "Camera 1", SecurityEntityTypes.Source, wall.Name, wall.Port, server.Name), groupName);

            var role = new SecurityRole("Viewers", "Wall viewers", wall);
            var group = Assert.Single(service.GetDefaultPermissionGroups(wall.Id), g => g.Name == "Sources");
            role.AddPermissionGroup(group);
            group.AddPermission(new SecurityPermission(entity));
            role = service.CreateRole(role);

            var createdGroup = Assert.Single(service.GetRoleWithId(role.Id).PermissionGroups);
            Assert.Equal("Sources", createdGroup.Name);
            Assert.Contains(createdGroup.GroupPermissions, p => p.Name == "Camera 1");
            Assert.Contains(service.GetPermissionsByGroupId(createdGroup.Id), p => p.Name == "Camera 1");
            Assert.Contains(service.GetPermissionsByRoleId(role.Id), p => p.Name == "Camera 1");
            Assert.Contains(service.GetAllPermissionGroupNames(), n => n.Name == "Sources");
            Assert.Contains(service.GetAllServers().SelectMany(s => s.Walls).SelectMany(w => w.Roles), r => r.Name == "Viewers");
        }

        [Fact]
        public void ProviderGroupIsFoundByWallAndName()
        {
            service.AddSecurableEntity(
                new SecurityEntityDto("Cameras", "Cameras", SecurityEntityTypes.Provider, wall.Name, wall.Port, server.Name),
                new SecurityPermissionGroupName("Providers", SecurityEntityTypes.Provider));

            Assert.Equal("Cameras", service.GetProviderGroupByWallAndGroupName(wall, "Cameras").Name);
            Assert.Null(service.GetProviderGroupByWallAndGroupName(wall, "Browsers"));

            service.AddSecurableEntity(
                new SecurityEntityDto("Camera 1", "Camera 1", SecurityEntityTypes.Source, wall.Name, wall.Port, server.Name) { ProviderName = "Cameras" }, null);
            var source = Assert.Single(service.GetSourcesByProviderGroup(service.GetProviderGroupByWallAndGroupName(wall, "Cameras").Id));
            Assert.Equal("Cameras", source.ProviderGroup.Name);
            Assert.Equal("Camera 1", Assert.Single(service.GetSourcesByWall(wall.Id)).Name);
            service.RemoveSource(source);
            Assert.Empty(service.GetSourcesByWall(wall.Id));
        }

        [Fact]
        public void UrmStateIsSetAndReadOnceTheWallHasAnAdministrator()
        {
            Assert.Throws<InvalidOperationException>(() => service.SetUrmState(server.Name.ToLower(), wall.Name, UrmState.Enabled));
            Assert.Equal(UrmState.Disabled, service.GetUrmState(server.Name, wall.Name));

            var administrators = service.CreateRole(new SecurityAdministratorRole("Administrators", "Wall administrators", wall));
            var admin = service.GetAllUsers().Single();
            service.UpdateUserRoles(new[] { new SecurityUserWallRoleUpdate(admin.Id, wall.Id, new[] { administrators.Id }) });

            service.SetUrmState(server.Name.ToLower(), wall.Name, UrmState.Enabled);
            Assert.Equal(UrmState.Enabled, service.GetUrmState(server.Name, wall.Name));
            service.SetUrmState(server.Name, wall.Name, UrmState.Disabled);
            Assert.Equal(UrmState.Disabled, service.GetUrmState(server.Name, wall.Name));
        }

        [Fact]
        public void AuthorisationOfAnUnknownUserIsRefused()
        {
            var query = new AuthorisationQueryDto("nobody@example.test") { MachineName = server.Name, WallName = wall.Name };

            Assert.Throws<SecurityException>(() => service.GetAuthorisationForActivity(query));
        }

        [Fact]
        public async System.Threading.Tasks.Task DirectoryLookupFailsWithNoDirectoryAtTheConfiguredAddress()
        {
            // The directory client's connection error reaches the caller through the reader and the service as it is.
            var error = await Assert.ThrowsAnyAsync<Exception>(() => service.GetAllLdapUsers());
            Assert.Equal("Novell.Directory.Ldap.LdapException", error.GetType().FullName);
            Assert.Equal("Connect Error", error.Message);
        }

        [Fact]
        public void LanguageLoadsAsTheServerStartsInItsOwnFolder()
        {
            // The wall server starts the security server with the program's folder, which holds the
            // translations, as its working directory; here that path has no drive letter.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            container.Resolve<ILanguageInitializer>().Initialise(container.Resolve<IUserSettings>().Get<string>(UserSettingKeys.ApplicationLanguage));

            Assert.Equal("English", container.Resolve<LanguageTranslation>().FriendlyName);
        }

        [Fact]
        public void CultureNameFollowsTheLanguageSelectedSinceItWasLastRead()
        {
            var language = new SelectedLanguage { SelectedCulture = "English (United Kingdom)" };
            var cultures = new SelectedCultureService(language);
            cultures.GetCultureInfoName();

            language.SelectedCulture = "French (France)";
            cultures.GetCultureInfo();

            Assert.Equal("fr-FR", cultures.GetCultureInfoName());
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private sealed class SelectedLanguage : ILanguageLoader
        {
            public string SelectedCulture { get; set; }

            public LanguageTranslation LoadLanguage(string culture = "") => null;
        }
    }
}
