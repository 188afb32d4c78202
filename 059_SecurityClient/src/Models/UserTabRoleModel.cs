using System;
using System.Linq;
using Core.Utility;
using Client.Mvvm;
using SecurityInfrastructure.Entities;
using System.Windows.Input;

namespace Security.Client.Models
{
    /// <summary>
    /// Defines a role model built for the view model.
    /// </summary>
    public class UserTabRoleModel : ViewModelBase
    {
        /// <summary>
        /// <inheritdoc cref="IsInformationSelected"/>
        /// </summary>
        private bool isInformationSelected;

        /// <summary>
        /// The default constructor for <see cref="UserTabRoleModel"/>
        /// </summary>
        /// <param name="role">The role that this UserTabRoleModel derives from</param>
        /// <param name="selected">The command bound to selecting the role</param>
        /// <param name="information">The command bound to showing the role's information</param>
        /// <exception cref="ArgumentNullException">Thrown if any parameter is null</exception>
        public UserTabRoleModel(SecurityRole role, ICommand selected, ICommand information)
        {
            ValueGuard.ThrowIfNull(role, nameof(role));
            ValueGuard.ThrowIfNull(selected, nameof(selected));
            ValueGuard.ThrowIfNull(information, nameof(information));

            SelectedRoleChange = selected;
            InformationRoleChange = information;

            Id = role.Id;
            Name = role.Name;
        }

        /// <summary>
        /// The role's database id key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The role's name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets if the role is selected
        /// </summary>
        public bool IsRoleSelected { get; set; }

        /// <summary>
        /// Gets or sets if the role's information is selected
        /// </summary>
        public bool IsInformationSelected
        {
            get
            {
                return isInformationSelected;
            }
            set
            {
                isInformationSelected = value;
                OnPropertyChanged(nameof(IsInformationSelected));
            }
        }

        /// <summary>
        /// The selected command binding.
        /// </summary>
        public ICommand SelectedRoleChange { get; set; } = null;

        /// <summary>
        /// The information command binding.
        /// </summary>
        public ICommand InformationRoleChange { get; set; } = null;
    }
}
