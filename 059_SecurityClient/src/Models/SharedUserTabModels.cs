using System;
using Core.Utility;
using Security.Client.Factories;
using Security.Client.Repositories;
using Security.Client.SecurityAdminService;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Entities;

namespace Security.Client.Models
{
    /// <summary>
    /// A class that defines instantiated <see cref="IInformationRoleModel"/> and <see cref="ISelectedUserModel"/> objects that can be shared between various view models.
    /// </summary>
    public class SharedUserTabModels : ISharedUserTabModels
    {
        /// <summary>
        /// The default constructor for <see cref="SharedUserTabModels"/>.
        /// </summary>
        /// <param name="informationRoleModel"><see cref="InformationRoleModel"/></param>
        /// <param name="selectedUserModel"><see cref="SelectedUserModel"/></param>
        /// <exception cref="ArgumentNullException">Thrown if any parameter is null</exception>
        public SharedUserTabModels(IInformationRoleModel informationRoleModel, ISelectedUserModel selectedUserModel)
        {
            ValueGuard.ThrowIfNull(informationRoleModel, nameof(informationRoleModel));
            ValueGuard.ThrowIfNull(selectedUserModel, nameof(selectedUserModel));

            this.InformationRoleModel = informationRoleModel;
            this.SelectedUserModel = selectedUserModel;
        }

        #region properties
        /// <summary>
        /// <inheritdoc cref="ISharedUserTabModels.InformationRoleModel"/>
        /// </summary>
        public IInformationRoleModel InformationRoleModel { get; set; }

        /// <summary>
        /// <inheritdoc cref="ISharedUserTabModels.SelectedUserModel"/>
        /// </summary>
        public ISelectedUserModel SelectedUserModel { get; set; }
        #endregion
    }

}
