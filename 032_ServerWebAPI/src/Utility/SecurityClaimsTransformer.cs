/*
 * Adds a UPN claim, looked up through IUserPrincipalNameCache, to the principal's primary identity
 * when the identity does not already carry one. The same principal instance is returned.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using Core.Utility.Services;
using Microsoft.AspNetCore.Authentication;

namespace Server.WebAPI.Utility
{
    public class SecurityClaimsTransformer : IClaimsTransformation
    {
        private readonly IUserPrincipalNameCache userPrincipalNameCache;

        public SecurityClaimsTransformer(IUserPrincipalNameCache userPrincipalNameCache)
        {
            this.userPrincipalNameCache = userPrincipalNameCache;
        }
                
        public Task<ClaimsPrincipal> TransformAsync(ClaimsPrincipal claimsPrincipal)
        {
            // The cast assumes the primary identity is a ClaimsIdentity. A null identity makes
            // FindFirst throw later.
            var identity = (ClaimsIdentity)claimsPrincipal.Identity;
            // The lookup runs even when the identity already has a UPN. A null result makes the
            // Claim constructor throw ArgumentNullException.
            var upn = userPrincipalNameCache.GetUserPrincipalNameForClaimsPrincipal(claimsPrincipal);

            var claim = new Claim(ClaimTypes.Upn, upn);
            // This check keeps a repeated transformation of the same identity from adding a second
            // UPN claim.
            if (identity.FindFirst(ClaimTypes.Upn) == null)
                identity.AddClaim(claim);

            return Task.FromResult(claimsPrincipal);
        }
    }
}
