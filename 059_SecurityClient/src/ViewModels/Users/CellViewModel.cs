/*
 * Holds one role-and-wall cell of the assignment grid. It remembers the assignment it started
 * with, so HasChanged tells whether the user has altered it.
 */
using Client.Mvvm;
using Core.Utility;

namespace Security.Client.ViewModels.Users
{
    public class CellViewModel : ViewModelBase
    {
        private readonly bool originalValue;
        private bool isAssigned;
        private bool isRoleAssignedToWall;

        /// <summary>
        /// Zero ids are allowed; only negative ids throw. IsRoleAssignedToWall always starts true.
        /// </summary>
        public CellViewModel(int roleId, int wallId, bool isAssigned)
        {
            ValueGuard.ThrowIfNegative(roleId, nameof(roleId));
            ValueGuard.ThrowIfNegative(wallId, nameof(wallId));
            
            RoleId = roleId;
            WallId = wallId;
            IsRoleAssignedToWall = true;
            this.isAssigned = isAssigned;
            this.originalValue = isAssigned;
        }

        public bool IsAssigned
        {
            get
            {
                return this.isAssigned;
            }
            set
            {
                // Setting the same value returns early, so neither IsAssigned nor HasChanged is
                // raised without a real change.
                if (value == this.isAssigned)
                {
                    return;
                }

                this.isAssigned = value;
                OnPropertyChanged();
                // HasChanged is computed, so it needs its own notification whenever IsAssigned
                // changes.
                OnPropertyChanged(nameof(HasChanged));
            }
        }

        public int RoleId { get; private set; }

        public int WallId { get; private set; }

        /// <summary>
        /// Setting a value back to its original makes this false again, for example true, then
        /// false, then true.
        /// </summary>
        public bool HasChanged => IsAssigned != this.originalValue;

        public bool IsRoleAssignedToWall
        {
            get { return this.isRoleAssignedToWall; }
            set
            {
                // Notifies on every assignment, even when the value is the same.
                this.isRoleAssignedToWall = value;
                OnPropertyChanged();
            }
        }
    }
}
