/*
 * Returns a user principal name string for a ClaimsPrincipal; the interface itself declares only
 * this one lookup.
 */
using System.Collections.Concurrent;
using System.DirectoryServices.AccountManagement;
using System.Security.Claims;
using Core.Utility.Models;

namespace Core.Utility.Services
{
    public interface IUserPrincipalNameCache
    {
        string GetUserPrincipalNameForClaimsPrincipal(ClaimsPrincipal claimsPrincipal);
    }
}
