/*
 * Middleware that rejects every request carrying a non-empty OfficialClientRequest header with a
 * 403 JSON ProblemDetails, and lets all other requests continue down the pipeline. Rejected
 * requests never reach next, and each rejection is logged with the request path.
 */
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using NLog;

namespace DesktopServer.WebAPI.Middleware
{
    public class ServerOnlyConnectionMiddleware
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly RequestDelegate next;
        private readonly JsonOutputFormatter jsonOutputFormatter;

        public ServerOnlyConnectionMiddleware(RequestDelegate next, JsonOutputFormatter jsonOutputFormatter)
        {
            this.next = next;
            this.jsonOutputFormatter = jsonOutputFormatter;
        }

        public async Task InvokeAsync(HttpContext httpContext)
        {
            // A missing header yields an empty value and passes through; any non-empty value, even
            // "false", still triggers rejection because only its presence is tested.
            var requestActive = httpContext.Request.Headers["OfficialClientRequest"];
            if (!string.IsNullOrEmpty(requestActive))
            {
                await HandleServerOnlyClientRequestAsync(httpContext);
            }
            else
            {
                await next(httpContext);
            }
        }

        private Task HandleServerOnlyClientRequestAsync(HttpContext context)
        {
            context.Response.ContentType = "application/json";
            context.Response.StatusCode = (int)HttpStatusCode.Forbidden;

            // Extensions adds a SystemNotificationSent member, set to false, alongside the
            // standard ProblemDetails fields.
            var problemDetails = new ProblemDetails
            {
                Detail = "Server only installation",
                Status = (int)HttpStatusCode.Forbidden,
                Title = "Request not supported on this server",
                Extensions = { { "SystemNotificationSent", false } }
            };

            Logger.Error($"ERROR: OfficialClientRequest for server only installation - Path: {context.Request.Path} Invalid Request Reason: {problemDetails.Detail}");

            var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            jsonOutputFormatter.WriteObject(stringWriter, problemDetails);
            return context.Response.WriteAsync(stringWriter.ToString());
        }
    }
}
