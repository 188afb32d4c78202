/*
 * Sets up the ASP.NET Core host for the wall server Web API. ConfigureServices copies each
 * non-generic Windsor component service into the ASP.NET service collection, with each one
 * resolved from the Windsor kernel on demand. It then adds CORS, MVC, API versioning and SignalR,
 * plus Windows authentication and OpenAPI when their flags are set. Configure builds the request
 * pipeline in a fixed order and maps the callback hub. The static flags are read by both methods,
 * so they must be assigned before the host is built.
 */
using System.Linq;
using Castle.Core;
using Core.Utility;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NJsonSchema.Generation;
using NLog.Extensions.Logging;
using Server.WebAPI.InternalInterface.Hubs;
using Server.WebAPI.Middleware;
using Server.WebAPI.Services;
using Shared.WebAPI;
using Shared.WebAPI.DocumentProcessors;
using Shared.WebAPI.Middleware;
using CoreApiApplicationBuilderExtensions = Shared.WebAPI.Extensions.CoreApiApplicationBuilderExtensions;


namespace Server.WebAPI
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        /// <summary>
        /// These are static because the host creates Startup itself. If they are not assigned
        /// before the host is built, they keep their defaults: false and null.
        /// </summary>
        public static bool EnableSwaggerUI { get; set; }
        public static bool IsURMActive { get; set; }
        public static bool IsServerOnly { get; set; }
        public static string OEMApplicationTag { get; set; }

        public void ConfigureServices(IServiceCollection services)
        {
            // The controllers, middleware and hubs take their services from the wall server's Windsor container
            var container = ServerWebAPIWindsorInstaller.Container;
            // Handlers assignable to object means every component the kernel knows about.
            foreach (var handler in container.Kernel.GetAssignableHandlers(typeof(object)))
            {
                var name = handler.ComponentModel.Name;
                // Any Windsor lifestyle other than Transient, including per-thread or pooled ones,
                // is mapped to Singleton. ASP.NET then caches the first instance it gets from the
                // factory.
                var lifetime = handler.ComponentModel.LifestyleType == LifestyleType.Transient ? ServiceLifetime.Transient : ServiceLifetime.Singleton;
                // Open generic definitions are skipped because a factory-based ServiceDescriptor
                // cannot build an open generic type.
                foreach (var service in handler.ComponentModel.Services.Where(s => !s.IsGenericTypeDefinition))
                {
                    // The factory resolves by component name and service type, so Windsor still
                    // builds the object with its own dependencies. Only the caching follows the
                    // ASP.NET lifetime.
                    services.Add(new ServiceDescriptor(service, provider => container.Kernel.Resolve(name, service), lifetime));
                }
            }

            // The policy allows any origin, method and header. Configure applies it by this exact
            // name.
            services.AddCors(options => options.AddPolicy("CorsPolicy", builder => builder.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader()));

            services.AddMvc()
                    .SetCompatibilityVersion(CompatibilityVersion.Version_2_1)
                    .AddApplicationPart(typeof(Startup).Assembly);

            // A request that gives no API version is handled as version 1.0.
            services.AddApiVersioning(options =>
            {
                options.AssumeDefaultVersionWhenUnspecified = true;
                options.DefaultApiVersion = new ApiVersion(1, 0);
            });

            // The middleware writes its problem details with MVC's own JSON formatter
            services.AddSingleton(provider => provider.GetRequiredService<IOptions<MvcOptions>>().Value.OutputFormatters.OfType<JsonOutputFormatter>().First());

            services.AddSignalR();

            if (IsURMActive)
            {
                // Authentication uses the HttpSys Windows scheme, so it only works with the
                // HttpSys server that WebApiControlService configures.
                services.AddAuthentication(HttpSysDefaults.AuthenticationScheme);
            }

            if (EnableSwaggerUI)
            {
                // The OEM tag set by the control service is put into the document title. A null
                // tag gives a title that starts with a space.
                services.AddOpenApiDocument(settings => settings.Title = $"{OEMApplicationTag} Wall Server Web API");
            }
        }


        /// <summary>
        /// Middleware runs in the order it is added. Exception handling comes first so that it
        /// wraps every later component, including MVC.
        /// </summary>
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            if (EnableSwaggerUI)
            {
                app.UseOpenApi().UseSwaggerUi();
            } 

            app.UseCors("CorsPolicy");
         

            // This is added before the server-only, version and URM checks, so exceptions they
            // throw also reach it.
            app.UseMiddleware<ExceptionHandlingNotificationMiddleware>();

            if (IsServerOnly)
            {
                // This is added only on server-only licences.
                app.UseMiddleware<ServerOnlyConnectionMiddleware>();
            }

            app.UseMiddleware<VersionHeaderMiddleware>();

            if (IsURMActive)
            {
                // The URM authorisation middleware is added before UseAuthentication, so it runs
                // ahead of the authentication middleware in the pipeline.
                app.UseMiddleware<URMConnectionAuthorisationMiddleware>();
                app.UseAuthentication();
            }

            app.UseMvc();

            // The hub context is handed to the static CallbackHubService so that code outside the
            // hub can push callbacks. GetService returns null if SignalR is not registered.
            var hubContext = (IHubContext<CallbackHub>)app.ApplicationServices.GetService(typeof(IHubContext<CallbackHub>));
            CallbackHubService.SetHubContext(hubContext);

            app.UseSignalR(routes =>
            {
                // Clients connect to the callback hub at /callbacks.
                routes.MapHub<CallbackHub>("/callbacks", options => { });
            });
        }
    }
}
