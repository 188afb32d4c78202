/*
 * A single yes-or-no check of the user principle name that takes no arguments.
 */
using Core.Utility.Interfaces;

namespace Core.Utility.Operations
{
    public interface IUserPrincipleDomainCheck
    {
        bool IsUserPrincipleNameValid();
    }
}
