using Core.Utility;
using Microsoft.AspNetCore.Http;
using System;
using System.Threading.Tasks;

namespace Shared.WebAPI.Middleware
{
    /// <summary>
    /// Header Middelware to retrieve version
    /// </summary>
    public class VersionHeaderMiddleware
    {
        private readonly RequestDelegate next;
        private readonly Lazy<string> serverVersion;

        /// <summary>
        /// ctor
        /// </summary>
        public VersionHeaderMiddleware(RequestDelegate next)
        {
            this.next = next;
            this.serverVersion = new Lazy<string>(VersionUtility.GetApplicationVersion);
        }

        /// <summary>
        /// Invokes the operation and sets the headers
        /// </summary>
        public async Task InvokeAsync(HttpContext httpContext)
        {
            httpContext.Response.Headers.Add("Application-Version", serverVersion.Value);

            await this.next(httpContext);
        }
    }
}
