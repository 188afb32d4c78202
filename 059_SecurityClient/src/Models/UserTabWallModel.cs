using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using SecurityInfrastructure.Entities;
using System.Windows.Input;

namespace Security.Client.Models
{
    /// <summary>
    /// A model responsible for linking wall and role data into an efficient object for the UserTabViewModel.
    /// </summary>
    public class UserTabWallModel
    {
        /// <summary>
        /// The default constructor for <see cref="UserTabWallModel"/>
        /// </summary>
        /// <param name="wall">The <see cref="SecurityWall"/> to build the object from.</param>
        /// <param name="selected">The command bound to selecting a role</param>
        /// <param name="information">The command bound to showing a role's information</param>
        /// <exception cref="ArgumentNullException">Thrown if any parameter is null</exception>
        public UserTabWallModel(SecurityWall wall, ICommand selected, ICommand information)
        {
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            Id = wall.Id;
            Name = wall.Name + " | " + wall.Server.Name;
            Port = wall.Port;

            Roles = new List<UserTabRoleModel>();

            foreach (SecurityRole role in wall.Roles)
            {
                Roles.Add(new UserTabRoleModel(role, selected, information));
            }
        }

        #region properties

        /// <summary>
        /// The wall's database id key
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// The wall's name
        /// </summary>
        public string Name { get; private set; }
        
        /// <summary>
        /// The wall's assigned port
        /// </summary>
        public string Port { get; private set; }

        /// <summary>
        /// A list of role models belonging to the wall
        /// </summary>
        public List<UserTabRoleModel> Roles { get; private set; }

        #endregion
    }
}
