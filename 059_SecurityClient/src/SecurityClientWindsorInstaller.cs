/*
 * Registers the security client's components in a Castle Windsor container. RegisterComponents
 * maps repository interfaces to client-side repositories and puts the service proxy behind both
 * its service and initialisation interfaces. It also registers the administration view model as
 * transient. The Transients list and IncludeSubNamespaces feed further registrations handled by
 * the BaseWindsorInstaller base class.
 */
namespace Security.Client
{
    using System.Collections.Generic;
    using Castle.MicroKernel.Registration;
    using Castle.Windsor;
    using Core.Utility;
    using Core.Utility.Interfaces;
    using Core.Utility.Services;
    using Factories;
    using Models;
    using Models.RoleModels;
    using Repositories;
    using ViewModels;
    using ViewModels.Roles;
    using IWallRolesModel = Models.IWallRolesModel;
    using SecurityAdministrationViewModel = ViewModels.SecurityAdministrationViewModel;
    using WallRolesModel = Models.WallRolesModel;

    public class SecurityClientWindsorInstaller : BaseWindsorInstaller<SecurityClientWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // One registration serves two interfaces, so resolving either one gives the same
            // component. With Windsor's default singleton lifestyle, both share a single
            // ClientSecurityRoleRepository instance.
            container.Register(Component.For<ISecurityRepository<SecurityInfrastructure.Entities.SecurityRole>, ISecurityRepositoryWithDeleteById<SecurityInfrastructure.Entities.SecurityRole>>().ImplementedBy<ClientSecurityRoleRepository>());
            container.Register(Component.For<ISecurityRepository<SecurityInfrastructure.Entities.SecurityServer>>().ImplementedBy<ClientSecurityServerRepository>());
            container.Register(Component.For<IUserWallRolesUpdater>().ImplementedBy<ClientSecurityUserRepository>());
            container.Register(Component.For<ISecurityRepository<SecurityInfrastructure.Entities.SecurityWall>>().ImplementedBy<ClientSecurityWallRepository>());
            container.Register(Component.For<ISecurityRepository<SecurityInfrastructure.Entities.SecurityPermission>>().ImplementedBy<ClientSecurityPermissionRepository>());
            container.Register(Component.For<ISecurityRepositoryWithDefault<SecurityInfrastructure.Entities.SecurityPermissionGroup>>().ImplementedBy<ClientSecurityPermissionGroupRepository>());
            container.Register(Component.For<ISecurityRepository<SecurityInfrastructure.Entities.SecurityRoleGroup>>().ImplementedBy<ClientSecurityRoleGroupRepository>());

            // Because this registration uses the default singleton lifestyle, calling Initialise
            // through ISecurityAdminClientInitialisation sets up the same proxy instance that is
            // later resolved as ISecurityAdminService.
            container.Register(Component.For<SecurityAdminService.ISecurityAdminService, ISecurityAdminClientInitialisation>().ImplementedBy<SecurityAdminServiceProxy>());
            container.Register(Component.For<IHttpContextAccessorWrapper>().ImplementedBy<DummyHttpContextAccessorWrapper>());
            container.Register(Component.For<IRoleChangeModel, IConfirmOnDirtyOperation>().ImplementedBy<RoleChangeModel>());

            // Transient lifestyle gives a new view model on every resolve. The view model is
            // registered under both its interface and its concrete class, so it can be resolved
            // either way.
            container.Register(Component.For<ISecurityAdministrationViewModel, SecurityAdministrationViewModel>().ImplementedBy<SecurityAdministrationViewModel>().LifestyleTransient());
        }

        /// <summary>
        /// Interface-to-implementation pairs handed to the base installer. CreateRoleViewModel and
        /// EditRoleViewModel are paired with themselves, so they are resolved by their concrete
        /// type.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IWallRoleAssignmentViewModelFactory), typeof(WallRoleAssignmentViewModelFactory)),
            new RegistrationPair(typeof(IWallRoleViewModelFactory), typeof(WallRoleViewModelFactory)),

            new RegistrationPair(typeof(IWallRolesModel), typeof(WallRolesModel)),
            new RegistrationPair(typeof(IRoleStatusBarViewModel), typeof(RoleStatusBarViewModel)),
            new RegistrationPair(typeof(CreateRoleViewModel), typeof(CreateRoleViewModel)),
            new RegistrationPair(typeof(EditRoleViewModel), typeof(EditRoleViewModel)),
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
