/*
 * Holds a grid of wall-role rows under column headers and marks which cells a given user holds.
 * SetRolesForUser first clears every assigned cell. Then, for each of the user's roles, it finds
 * the one row whose cell matches that wall id and role id, and replaces that cell with an assigned
 * copy at the same index. AreAnyRolesAssigned and GetAllChangedCells read the current cell state
 * across all rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Client.Mvvm;
using Core.Language.Interface.Language;
using Core.Utility;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels.Users
{
	public class WallRoleAssignmentViewModel : ViewModelBase
	{
		public WallRoleAssignmentViewModel(ITranslate translate)
		{
			DisplayName = translate.Element(RoleAdminString, WallKey, WallDefault);
			ColumnHeaders = new ObservableCollection<ColumnHeaderViewModel>();
			Rows = new ObservableCollection<WallRolesRowViewModel>();
		}

		public ObservableCollection<ColumnHeaderViewModel> ColumnHeaders
		{
			get { return columnHeaders; }
			set
			{
				columnHeaders = value;
				OnPropertyChanged(nameof(ColumnHeaders));
			}
		}

		public ObservableCollection<WallRolesRowViewModel> Rows
		{
			get { return rows; }
			set
			{
				rows = value;
				OnPropertyChanged(nameof(Rows));
			}
		}

		public string DisplayName { get; }

		public bool AreAnyRolesAssigned
		{
			get { return Rows.Any(row => row.Cells.Any(cell => cell.IsAssigned)); }
		}

		public IEnumerable<CellViewModel> GetAllChangedCells()
		{
			// ToList fixes the set of changed cells at the moment of the call.
			return Rows.SelectMany(row => row.GetChangedCells()).ToList();
		}

		public void RemoveAllAssignedRoles()
		{
			foreach (var cell in Rows.SelectMany(row => row.Cells.Where(cell => cell.IsAssigned)))
			{
				cell.IsAssigned = false;
			}
		}

		public void SetRolesForUser(SecurityUser securityUser)
		{
			ValueGuard.ThrowIfNull(securityUser, nameof(securityUser));

			RemoveAllAssignedRoles();
			foreach (var role in securityUser.Roles)
			{
				// Single throws when no row, or more than one row, has a cell with this wall id
				// and role id, so the rows must already hold exactly one such cell for each of the
				// user's roles.
				var rowViewModel = Rows.Single(row => row.Cells.ToList().Exists(cellViewModel => cellViewModel.WallId == role.Wall.Id && cellViewModel.RoleId == role.Id));
				
				var cell = rowViewModel.Cells.First(cellViewModel => cellViewModel.WallId == role.Wall.Id && cellViewModel.RoleId == role.Id);
				var isRoleAssignedToWall = cell.IsRoleAssignedToWall;


				var index = rowViewModel.Cells.IndexOf(cell);
				// The new cell keeps the old cell's IsRoleAssignedToWall value and is inserted
				// back at the same index, so it keeps its position in the row.
				var assignedCellViewModel = new CellViewModel(roleId: role.Id, wallId: role.Wall.Id, isAssigned: true) { IsRoleAssignedToWall = isRoleAssignedToWall };
				rowViewModel.Cells.RemoveAt(index);
				rowViewModel.Cells.Insert(index, assignedCellViewModel);
			}
		}

		private static readonly string RoleAdminString = "RoleAdministration";
		private static readonly string WallKey = "0014";
		private static readonly string WallDefault = "Walls";

		private ObservableCollection<ColumnHeaderViewModel> columnHeaders;
		private ObservableCollection<WallRolesRowViewModel> rows;
	}
}
