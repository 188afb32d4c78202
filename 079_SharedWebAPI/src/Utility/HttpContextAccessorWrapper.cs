using Core.Utility.Interfaces;
using Microsoft.AspNetCore.Http;
using System.Linq;

namespace Shared.WebAPI.Utility
{
    /// <summary>
    /// Default implementation for HttpContext dependency injecition
    /// </summary>
    public class HttpContextAccessorWrapper : IHttpContextAccessorWrapper
    {
        /// <summary>
        /// httpContextAccessor
        /// </summary>
        private IHttpContextAccessor httpContextAccessor;

        public HttpContextAccessorWrapper(IHttpContextAccessor httpContextAccessor)
        {
            this.httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// HttpContext
        /// </summary>
        public object HttpContext { get => this.httpContextAccessor.HttpContext; set => this.httpContextAccessor.HttpContext = (Microsoft.AspNetCore.Http.HttpContext)value; }
        /// <summary>
        /// Gets the username of the logged in user
        /// </summary>
        /// <returns>Username of logged in user</returns>
        public string UserPrincipalName => this.httpContextAccessor?.HttpContext?.User?
                    .Claims
                    .Where(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn")
                    .Select(c => c.Value)
                    .SingleOrDefault();

        /// <summary>
        /// ConnectionId
        /// </summary>
        public string ConnectionId => httpContextAccessor.HttpContext?.Request.Headers["SignalRConnectionId"] ?? string.Empty;

        /// <summary>
        /// UseExceptionNotifications
        /// </summary>
        public bool UseExceptionNotifications => httpContextAccessor.HttpContext?.Request.Headers.ContainsKey("UseExceptionNotifications") ?? false;
    }
}
