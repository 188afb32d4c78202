/*
 * Tells whether the current Windows user has a user principal name, returning false instead of
 * throwing when the directory lookup raises a PrincipalException.
 */
using System.DirectoryServices.AccountManagement;


namespace Core.Utility.Operations
{
    public class UserPrincipleDomainCheck : IUserPrincipleDomainCheck
    {
        public bool IsUserPrincipleNameValid()
        {
            try
            {
                using (var principal = UserPrincipal.Current)
                using (principal.Context)
                {
                    return principal.UserPrincipalName != null;
                }
            }
            catch (PrincipalException)
            {
                return false;
            }
        }
    }
}
