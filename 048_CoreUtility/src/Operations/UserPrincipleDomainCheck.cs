using System.DirectoryServices.AccountManagement;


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
