// Run-time stand-in for the directory principals of System.DirectoryServices.AccountManagement under Mono, which has
// none: a principal made for a context holds its user principal name; no directory is asked.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    public class PrincipalContext
    {
        public PrincipalContext(ContextType contextType)
        {
        }
    }

    public abstract class Principal
    {
        public string UserPrincipalName { get; set; }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context)
        {
        }
    }
}
