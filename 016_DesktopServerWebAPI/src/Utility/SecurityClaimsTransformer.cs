/*
 * A claims transformation that adds a UPN claim to the principal's primary identity unless that
 * identity already has one. The UPN is looked up from the injected cache for the principal.
 */
using Core.Utility.Services;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using System.Security.Claims;
using System.Threading.Tasks;

namespace DesktopServer.WebAPI.Utility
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
            // A direct cast, so a non-ClaimsIdentity identity throws InvalidCastException. A null
            // identity fails later, at FindFirst.
            var claimsIdentity = (ClaimsIdentity)claimsPrincipal.Identity;
            var upn = userPrincipalNameCache.GetUserPrincipalNameForClaimsPrincipal(claimsPrincipal);
            var nameIdentifierClaim = new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn", upn);
            // Claims transformations can run more than once for the same principal. This check
            // keeps an existing UPN claim and stops duplicates, although the cache lookup above
            // still happens each time.
            if (claimsIdentity.FindFirst(nameIdentifierClaim.Type) == null)
                claimsIdentity.AddClaim(nameIdentifierClaim);
            return Task.FromResult(claimsPrincipal);
        }
    }
}
