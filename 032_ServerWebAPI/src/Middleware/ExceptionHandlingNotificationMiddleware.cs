/*
 * Wraps the rest of the request pipeline and turns any exception it throws into a JSON
 * ProblemDetails response. InvalidRequestException keeps its own status code and reason. Any other
 * exception starts as 403 or 500 and becomes 400 when the notification factory recognises it; in
 * that case a SignalR system notification may also be pushed to the calling client. The
 * SystemNotificationSent extension tells the client whether that push was begun. Both paths
 * serialise through the injected JsonOutputFormatter into a string before writing the body.
 */
using System.Globalization;
using System.Net;
using NLog;
using Core.Utility.Extensions;
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.Service.WallController.Interface.Notification;
using Server.WebAPI.Exceptions;
using Server.WebAPI.InternalInterface.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;

using ILogger = NLog.ILogger;
using LogManager = NLog.LogManager;
using NativeDiagnostics = Diagnostics.Logging.NativeDiagnostics;

namespace Server.WebAPI.Middleware;

/// <summary>
/// Middleware for handling exceptions and creating user notifications for specific common issues
/// </summary>
public class ExceptionHandlingNotificationMiddleware
{
    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    private readonly RequestDelegate next;
    private readonly ICallbackHubService callbackHubService;
    private readonly INotificationFactory notificationFactory;
    private readonly JsonOutputFormatter jsonOutputFormatter;

    public ExceptionHandlingNotificationMiddleware(RequestDelegate next, ICallbackHubService callbackHubService, INotificationFactory notificationFactory, JsonOutputFormatter jsonOutputFormatter)
    {
        this.next = next;
        this.callbackHubService = callbackHubService;
        this.notificationFactory = notificationFactory;
        this.jsonOutputFormatter = jsonOutputFormatter;
    }

    public async Task InvokeAsync(HttpContext httpContext)
    {
        // The specific catch comes first, so InvalidRequestException never reaches the generic
        // handler and keeps the status it was given.
        try
        {
            await next(httpContext);
        }
        catch (InvalidRequestException invalidRequestException)
        {
            await HandleInvalidRequestExceptionAsync(httpContext, invalidRequestException);
        }
        catch (Exception exception)
        {
            await HandleExceptionAsync(httpContext, exception);
        }
    }

    private Task HandleInvalidRequestExceptionAsync(HttpContext context, InvalidRequestException exception)
    {
        context.Response.ContentType = "application/json";
        context.Response.StatusCode = (int)exception.HttpStatusCode;

        var problem = new ProblemDetails
        {
            Detail = exception.Message, 
            Extensions =
            {
                { "SystemNotificationSent", false }
            },
            Status = (int)exception.HttpStatusCode,
            Title = exception.InvalidRequestReason.GetDescription()
        };

        // Logs through NativeDiagnostics instead of NLog, so invalid requests never reach the
        // Fatal log written for HTTP 500.
        NativeDiagnostics.Log($"ERROR: Invalid request WebAPI exception - Path: {context.Request.Path} Invalid Request Reason: {problem.Detail}");
        // An invariant-culture writer keeps culture-sensitive values formatted the same on any
        // host.
        using var writer = new StringWriter(CultureInfo.InvariantCulture);
        jsonOutputFormatter.WriteObject(writer, problem);
        return context.Response.WriteAsync(writer.ToString());
    }

    private Task HandleExceptionAsync(HttpContext context, Exception exception)
    {
        context.Response.ContentType = "application/json";

        if (exception is UnauthorisedActivityException)
        {
            context.Response.StatusCode = (int) HttpStatusCode.Forbidden;
        }
        else
        {
            context.Response.StatusCode = (int) HttpStatusCode.InternalServerError;
        }

        // A non-null result marks an exception the factory can describe; null leaves the 403 or
        // 500 status in place.
        var systemNotificationInfo = notificationFactory.CreateNotificationInfo(exception);
        var systemNotificationSent = false;

        if (systemNotificationInfo != null)
        {
            // This overrides the earlier choice, so even an UnauthorisedActivityException becomes
            // 400 when the factory recognises it.
            context.Response.StatusCode = (int)HttpStatusCode.BadRequest;

            if (context.Request.Headers.TryGetValue("SignalRConnectionId", out var connectionId) && !string.IsNullOrEmpty(connectionId))
            {
                // The send is started but not awaited, so the error response is written without
                // waiting for SignalR delivery; the flag records only that the send was begun.
                _ = callbackHubService.SystemNotificationAsync(systemNotificationInfo, connectionId);
                systemNotificationSent = true;
            }
        }

        // Only exceptions that are neither unauthorised nor recognised by the factory still hold
        // 500 here, so only they reach the Fatal log.
        if (context.Response.StatusCode == (int)HttpStatusCode.InternalServerError)
        {
            Logger.Fatal(exception, $"Trace error log flush triggered by HTTP 500 web request, Path: {context.Request.Path}");
        }

        var problem = new ProblemDetails
        {
            Detail = exception.Message, 
            Extensions =
            {
                { "SystemNotificationSent", systemNotificationSent }
            },
            Status = context.Response.StatusCode,
            Title = exception.GetType().ToString()
        };
            
        using var writer = new StringWriter(CultureInfo.InvariantCulture);
        jsonOutputFormatter.WriteObject(writer, problem);
        return context.Response.WriteAsync(writer.ToString());
    }
}
