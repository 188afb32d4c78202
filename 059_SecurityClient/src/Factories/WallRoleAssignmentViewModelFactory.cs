/*
 * Builds wall-role grids with one row per role and one cell per wall, taking walls from every
 * server in server order. Each column header refers to one wall and to its grid. The two public
 * builders differ only in how a cell is marked. Create checks the role's own Wall Id, while
 * CreateAllUnassigned checks whether the wall's Roles contain the role. Both return an empty grid
 * with no rows when there are no walls or no roles.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SecurityInfrastructure.Entities;
using Core.Language.Interface.Language;
using Core.Utility;
using Security.Client.ViewModels.Users;
namespace Security.Client.Factories
{
    public class WallRoleAssignmentViewModelFactory : IWallRoleAssignmentViewModelFactory
    {
        private readonly ITranslate translate;

        public WallRoleAssignmentViewModelFactory(ITranslate translate)
        {
            ValueGuard.ThrowIfNull(translate, "translate");
            this.translate = translate;
        }

        /// <summary>
        /// For example, servers with walls [A, B] and [C] and roles R1 (Wall A) and R2 (Wall C)
        /// give the rows R1 [true, false, false] and R2 [false, false, true].
        /// </summary>
        public WallRoleAssignmentViewModel Create(IEnumerable<SecurityServer> servers, IEnumerable<SecurityRole> roles)
        {
            ValueGuard.ThrowIfNull(servers, "servers");
            ValueGuard.ThrowIfNull(roles, "roles");
            var wallRoleAssignmentViewModel = CreateDefault();
            var rolesList = roles.ToList();
            var walls = servers.SelectMany(server => server.Walls, (server, wall) => wall).ToList();
            // An empty grid gets no rows, and its ColumnHeaders are left as the new view model set
            // them.
            if (!walls.Any() || !rolesList.Any())
            {
                return wallRoleAssignmentViewModel;
            }

            foreach (var role in rolesList)
            {
                var cellViewModels = new ObservableCollection<CellViewModel>(
                    walls.Select(wall => CreateCellViewModel(role, wall)).ToList());

                var rowViewModel = CreateRowViewModel(role.Name, cellViewModels);
                wallRoleAssignmentViewModel.Rows.Add(rowViewModel);
            }

            // Headers follow the same wall order as the cells in every row, so column i matches
            // cell i.
            wallRoleAssignmentViewModel.ColumnHeaders = CreateColumnHeaders(walls, wallRoleAssignmentViewModel);
            return wallRoleAssignmentViewModel;
        }

        public WallRoleAssignmentViewModel CreateDefault()
        {
            return new WallRoleAssignmentViewModel(translate);
        }

        /// <summary>
        /// Cells start with false, and IsRoleAssignedToWall is then set from the wall's Roles. A
        /// role that is listed on a wall therefore still shows as assigned.
        /// </summary>
        public WallRoleAssignmentViewModel CreateAllUnassigned(IEnumerable<SecurityServer> servers, IEnumerable<SecurityRole> roles)
        {
            ValueGuard.ThrowIfNull(servers, "servers");
            ValueGuard.ThrowIfNull(roles, "roles");
            var rolesList = roles.ToList();
            var wallRoleAssignmentViewModel = CreateDefault();
            var walls = servers.SelectMany(server => server.Walls).ToList();
            if (!walls.Any() || !rolesList.Any())
            {
                return wallRoleAssignmentViewModel;
            }

            foreach (var role in rolesList)
            {
                var cellViewModels = new ObservableCollection<CellViewModel>(
                    walls.Select(wall => CreateDefaultCellViewModel(role, wall)).ToList());

                var rowViewModel = CreateRowViewModel(role.Name, cellViewModels);
                wallRoleAssignmentViewModel.Rows.Add(rowViewModel);
            }

            wallRoleAssignmentViewModel.ColumnHeaders = CreateColumnHeaders(walls, wallRoleAssignmentViewModel);
            return wallRoleAssignmentViewModel;
        }

        /// <summary>
        /// Both callers pass the role's name, which becomes the row label.
        /// </summary>
        private static WallRolesRowViewModel CreateRowViewModel(string wallName, ObservableCollection<CellViewModel> cellViewModels)
        {
            return new WallRolesRowViewModel(wallName)
            {
                Cells = cellViewModels
            };
        }

        private static CellViewModel CreateCellViewModel(SecurityRole role, SecurityWall wall)
        {
            // The role must have a non-null Wall, and the match is made on Id alone.
            var isRoleAssignedToWall = role.Wall.Id == wall.Id;
            return new CellViewModel(role.Id, wall.Id, isRoleAssignedToWall);
        }

        private static CellViewModel CreateDefaultCellViewModel(SecurityRole role, SecurityWall wall)
        {
            // Contains uses the equality defined for SecurityRole by the Roles collection, so the
            // role must match an entry in that collection under that equality.
            return new CellViewModel(role.Id, wall.Id, false)
            {
                IsRoleAssignedToWall = wall.Roles.Contains(role)
            };
        }

        private ObservableCollection<ColumnHeaderViewModel> CreateColumnHeaders(IEnumerable<SecurityWall> walls, WallRoleAssignmentViewModel wallRoleAssignmentViewModel)
        {
            // The ObservableCollection constructor enumerates the walls straight away, so the
            // header list is fixed at this point.
            return new ObservableCollection<ColumnHeaderViewModel>(
                walls.Select(wall => new ColumnHeaderViewModel(wallRoleAssignmentViewModel, wall)));
        }
    }
}
