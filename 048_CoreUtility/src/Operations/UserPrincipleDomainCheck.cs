using System.DirectoryServices.AccountManagement;

using Core.Utility.Contracts;

namespace Core.Utility.Operations
{
    public class UserPrincipleDomainCheck : IUserPrincipleDomainCheck
    {
        public bool IsUserPrincipleNameValid()
        {
            try
            {
                return UserPrincipal.Current.UserPrincipalName != null;
            }
            catch (PrincipalException)
            {
                return false;
            }
        }
    }
}
