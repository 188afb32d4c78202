/*
 * Holds a fixed snapshot of one role on one wall, copied from the entities, plus a settable
 * IsSelected flag that starts as true.
 */
using Client.Mvvm;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels.Users
{
   public class UserWallRoleViewModel : ViewModelBase
   {
      public UserWallRoleViewModel(SecurityWall wall, SecurityRole role)
      {
         RoleName = role.Name;
         RoleId = role.Id;

         // The wall's Server must be set, because its name is read here.
         ServerName = wall.Server.Name;
         WallName = wall.Name;
         WallId = wall.Id;

         IsSelected = true;
      }
      public string RoleName { get; }

      public int RoleId { get; }

      public string WallName { get; }

      public int WallId { get; }

      public string ServerName { get; }

      public bool IsSelected { get;  set; }


   }
}
