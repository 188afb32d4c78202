/*
 * Holds the role shown in a role detail view and turns it into display strings. Wherever the role
 * or any nested value on the path is null, the string falls back to "-". Only the InformationRole
 * setter raises PropertyChanged, so a listener should re-read every derived property when that one
 * name is announced. RefreshCurrentRole reloads the same role by its Id through the repository,
 * and ClearSelectedRole empties it; both go through the setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Core.Utility;
using Security.Client.Repositories;
using SecurityInfrastructure.Entities;

namespace Security.Client.Models
{
	public class InformationRoleModel : IInformationRoleModel
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private readonly ISecurityRepository<SecurityRole> roleRepo;

		private SecurityRole informationRole;

		public InformationRoleModel(ISecurityRepository<SecurityRole> roleRepo)
		{
			ValueGuard.ThrowIfNull(roleRepo, nameof(roleRepo));
			this.roleRepo = roleRepo;
		}

		public SecurityRole InformationRole
		{
			get => informationRole;
			set
			{
				informationRole = value;
				OnPropertyChanged(nameof(InformationRole));
			}
		}

		public string RoleName => InformationRole?.Name ?? "-";
		public string RoleDescription => InformationRole?.Description ?? "-";
		/// <summary>
		/// Wall and server names are replaced separately, e.g. a wall named "A" with no server
		/// gives "A | -".
		/// </summary>
		public string WallName => (InformationRole?.Wall?.Name ?? "-") + " | " + (InformationRole?.Wall?.Server?.Name ?? "-");
		public string CreatedBy => InformationRole?.AuditData?.CreatedBy?.Name ?? "-";
		public string CreatedByDate => (InformationRole?.AuditData?.UtcCreatedOn.DateTime.ToLongDateString() ?? "-");
		public string ModifiedBy => InformationRole?.AuditData?.LastEditedBy?.Name ?? "-";

		public string ModifiedByDate => InformationRole?.AuditData != null && InformationRole.AuditData.UtcLastEditedOn != null
											? InformationRole?.AuditData?.UtcLastEditedOn.Value.DateTime.ToLongDateString()
											: "-";

		public IEnumerable<SecurityPermissionGroup> PermissionGroups => InformationRole?.PermissionGroups ?? new List<SecurityPermissionGroup>();
		public IEnumerable<SecurityUser> AssignedUsers => InformationRole?.Users.ToList() ?? new List<SecurityUser>();

		public void RefreshCurrentRole()
		{
			if(informationRole == null)
			{
				return;
			}
			// Assigning through the property rather than the field raises PropertyChanged, so
			// bound views pick up the reloaded data.
			InformationRole = roleRepo.GetById(informationRole.Id);
		}

		public void ClearSelectedRole()
		{
			InformationRole = null;
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
