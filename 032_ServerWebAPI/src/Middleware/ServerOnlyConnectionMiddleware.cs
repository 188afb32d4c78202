/*
 * Refuses every request that carries a non-empty OfficialClientRequest header, answering with a
 * 403 JSON ProblemDetails and never calling the rest of the pipeline. Requests without the header
 * pass through unchanged. The body keeps the same ProblemDetails shape as the exception
 * middleware, with SystemNotificationSent always false.
 */
using System.Globalization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using NLog;
using ILogger = NLog.ILogger;
using LogManager = NLog.LogManager;

namespace Server.WebAPI.Middleware;

/// <summary>
/// Middleware for handling server only requests
/// </summary>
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
        // A header that is present with an empty value counts as absent, so the request is let
        // through.
        if (httpContext.Request.Headers.TryGetValue("OfficialClientRequest", out var officialClientRequestHeader) &&
            !string.IsNullOrEmpty(officialClientRequestHeader))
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
        context.Response.StatusCode = StatusCodes.Status403Forbidden;
        var problem = new ProblemDetails
        {
            Detail = "Server only installation", 
            Extensions =
            {
                { "SystemNotificationSent", false }
            },
            Status = StatusCodes.Status403Forbidden, 
            Title = "Request not supported on this server"
        };

        // Logged at Error; no exception is thrown, so the refusal is written here directly.
        Logger.Error($"ERROR: OfficialClientRequest for server only installation - Path: {context.Request.Path} Invalid Request Reason: {problem.Detail}");
        // The ProblemDetails is serialised into an invariant-culture string, which is then written
        // as the body.
        using var writer = new StringWriter(CultureInfo.InvariantCulture);
        jsonOutputFormatter.WriteObject(writer, problem);
        return context.Response.WriteAsync(writer.ToString());
    }
}
