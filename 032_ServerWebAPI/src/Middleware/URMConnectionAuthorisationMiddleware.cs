/*
 * Authorises each request before it reaches the rest of the pipeline. It builds a connect-to-wall
 * request from the caller's principal name and this server's wall identity, then passes it to the
 * authorisation service. The next delegate runs only after AuthoriseActivity returns, so a throw
 * from it stops the request there.
 */
using Server.Core.Interface.Services;
using Server.Service.WallController.Interface.Authorisation;
using Server.Service.WallController.Interface.Authorisation.Authorisers.Walls.Requests;
using Core.Utility.Services;
using Microsoft.AspNetCore.Http;

namespace Server.WebAPI.Middleware;

/// <summary>
/// Handles authorisation for user to use web API
/// </summary>
public class URMConnectionAuthorisationMiddleware
{
    private readonly RequestDelegate next;
    private readonly IAuthorisationService authorisationService;
    private readonly IServerIdentityService serverIdentityService;
    private readonly IUserPrincipalNameCache userPrincipalNameCache;

    public URMConnectionAuthorisationMiddleware(RequestDelegate next, IAuthorisationService authorisationService,
        IServerIdentityService serverIdentityService, IUserPrincipalNameCache userPrincipalNameCache)
    {
        this.next = next;
        this.authorisationService = authorisationService;
        this.serverIdentityService = serverIdentityService;
        this.userPrincipalNameCache = userPrincipalNameCache;
    }

    public async Task InvokeAsync(HttpContext httpContext)
    {
        // The name is looked up in the cache from the authenticated ClaimsPrincipal on the
        // context.
        var userName = userPrincipalNameCache.GetUserPrincipalNameForClaimsPrincipal(httpContext.User);

        // The wall port is passed as text, and the name of the machine running this server is
        // added.
        var authorisationRequest = new ConnectToWallRequest(userName, serverIdentityService.ServerIdentity.WallName,
            serverIdentityService.ServerIdentity.WallPort.ToString(), serverIdentityService.ServerIdentity.WallId,
            Environment.MachineName);
        authorisationService.AuthoriseActivity(authorisationRequest);
        await next(httpContext);
    }
}
