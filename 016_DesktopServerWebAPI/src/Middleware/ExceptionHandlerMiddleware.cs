/*
 * Middleware that wraps the rest of the pipeline and turns an escaping exception into a JSON
 * ProblemDetails response. An InvalidRequestException is answered with its own status code, with
 * its message as Detail and its reason's description as Title, and is logged as an error. Any
 * other exception becomes a 500 with the exception type name as Title and is logged as fatal. Both
 * paths serialize through the injected JsonOutputFormatter into a string before writing it.
 */
using DesktopServer.WebAPI.Exceptions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Core.Utility.Extensions;
using NLog;

namespace DesktopServer.WebAPI.Middleware
{
    public class ExceptionHandlerMiddleware
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly RequestDelegate next;
        private readonly JsonOutputFormatter jsonOutputFormatter;

        public ExceptionHandlerMiddleware(RequestDelegate next, JsonOutputFormatter jsonOutputFormatter)
        {
            this.next = next;
            this.jsonOutputFormatter = jsonOutputFormatter;
        }

        public async Task InvokeAsync(HttpContext httpContext)
        {
            try
            {
                // Exceptions from any later middleware or the endpoint surface here; the
                // InvalidRequestException catch must precede the general one, or C# rejects the
                // unreachable handler.
                await next(httpContext);
            }
            catch (InvalidRequestException ex)
            {
                await HandleInvalidRequestExceptionAsync(httpContext, ex);
            }
            catch (Exception e)
            {
                await HandleExceptionAsync(httpContext, e);
            }
        }

        private Task HandleInvalidRequestExceptionAsync(HttpContext context, InvalidRequestException exception)
        {
            context.Response.ContentType = "application/json";
            // Status and content type are set before the body is written, since headers go out
            // with the first write.
            context.Response.StatusCode = (int)exception.HttpStatusCode;

            var problemDetails = new ProblemDetails
            {
                Detail = exception.Message,
                Status = (int)exception.HttpStatusCode,
                Title = exception.InvalidRequestReason.GetDescription(),
            };

            Logger.Error($"Invalid request WebAPI exception - Path: {context.Request.Path} Invalid Request Reason: {problemDetails.Title}");

            // The formatter writes into a StringWriter first, and the finished string is then
            // written to the response in one call.
            var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            jsonOutputFormatter.WriteObject(stringWriter, problemDetails);
            return context.Response.WriteAsync(stringWriter.ToString());
        }

        private Task HandleExceptionAsync(HttpContext context, Exception exception)
        {
            context.Response.ContentType = "application/json";
            context.Response.StatusCode = (int) HttpStatusCode.InternalServerError;

            // The full exception goes to the log, while the client only receives its message and
            // type name.
            Logger.Fatal(exception, $"Trace error log flush triggered by HTTP 500 web request, Path: {context.Request.Path}");

            var problemDetails = new ProblemDetails
            {
                Detail = exception.Message,
                Status = context.Response.StatusCode,
                Title = exception.GetType().ToString()
            };

            var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            jsonOutputFormatter.WriteObject(stringWriter, problemDetails);
            return context.Response.WriteAsync(stringWriter.ToString());
        }
    }
}
