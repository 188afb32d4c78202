/*
 * Middleware that gates requests on the Create Wall permission, with exceptions for server
 * information endpoints and local callers. Paths ending in server/oem or server/information always
 * pass. For other paths, a caller whose address is not local is mapped from its claims principal
 * to a user principal name. That name must pass the blueprint wall-creation check, or a
 * SecurityException is thrown and next is never called.
 */
using DesktopServer.Security.Interface.Services;
using System;
using System.Security;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Core.Utility.Services;

namespace DesktopServer.WebAPI.Middleware
{
    public class URMConnectionAuthorisationMiddleware
    {
        private readonly RequestDelegate next;
        private readonly IUrmBlueprintWallCreationCheck urmBlueprintWallCreationCheck;
        private readonly IUserPrincipalNameCache userPrincipalNameCache;

        public URMConnectionAuthorisationMiddleware(RequestDelegate next, IUrmBlueprintWallCreationCheck urmBlueprintWallCreationCheck, IUserPrincipalNameCache userPrincipalNameCache)
        {
            this.next = next;
            this.urmBlueprintWallCreationCheck = urmBlueprintWallCreationCheck;
            this.userPrincipalNameCache = userPrincipalNameCache;
        }

        public async Task InvokeAsync(HttpContext httpContext)
        {
            if (IsQueryServerInformationCall(httpContext))
            {
                await next(httpContext);
                return;
            }

            if (!IsLocal(httpContext.Connection))
            {
                var domainUserName = userPrincipalNameCache.GetUserPrincipalNameForClaimsPrincipal(httpContext.User);
                var canConnect = urmBlueprintWallCreationCheck.DoesUserHaveCreateWallAccess(domainUserName);

                if (!canConnect)
                {
                    throw new SecurityException("User does not have Create Wall permission required to access the Desktop Server");
                }
            }
            await next(httpContext);
        }

        private static bool IsQueryServerInformationCall(HttpContext httpContext)
        {
            // The match is case-insensitive and by suffix, so /api/v1/Server/Information passes; a
            // null context or request makes both checks false.
            if (httpContext?.Request?.Path.Value.ToLower().EndsWith("server/oem") == true)
            {
                return true;
            }

            return httpContext?.Request?.Path.Value.ToLower().EndsWith("server/information") == true;
        }

        private static bool IsLocal(ConnectionInfo connection)
        {
            var remoteIpAddress = connection.RemoteIpAddress?.ToString();

            // A request with no remote address counts as not local, so it still goes through the
            // permission check.
            if (String.IsNullOrEmpty(remoteIpAddress))
            {
                return false;
            }

            if (remoteIpAddress == "127.0.0.1" || remoteIpAddress == "::1")
            {
                return true;
            }

            // A caller also counts as local when its remote address equals the server's own local
            // address, e.g. a client on the same host using the machine's LAN IP.
            if (remoteIpAddress == connection.LocalIpAddress.ToString())
            {
                return true;
            }

            return false;
        }
    }
}
