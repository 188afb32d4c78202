/*
 * Sets up the ASP.NET Core host. ConfigureServices adds CORS, MVC, API versioning, SignalR and
 * Swagger, then copies every non-generic service from the Windsor container into the built-in
 * container as a transient that resolves back through Windsor. Configure builds the request
 * pipeline, using the static flags to decide whether to add Swagger, server-only checks, URM
 * authorisation or the static web UI. After MVC is added, it takes the two SignalR hub contexts
 * from the built services and gives them to static hub services before it maps the hub routes.
 */
using System.IO;
using System.Linq;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Middleware;
using DesktopServer.WebAPI.Utility;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.FileProviders.Physical;
using Microsoft.Extensions.DependencyInjection;

using Shared.WebAPI.DocumentProcessors;
using Shared.WebAPI.Middleware;
using DesktopServer.WebAPI.Hubs;
using DesktopServer.WebAPI.Services;

namespace DesktopServer.WebAPI
{
	public class Startup
	{
		public Startup(IConfiguration configuration)
		{
			Configuration = configuration;
		}
		public IConfiguration Configuration { get; }

		public static bool EnableSwaggerUI { get; set; }
		public static bool IsURMActive { get; set; }
		public static bool IsServerOnly { get; set; }
		public static string OEMApplicationTag { get; set; }

		public void ConfigureServices(IServiceCollection services)
		{
			services.AddCors(options => options.AddPolicy("CorsPolicy", policy => policy.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader()));
			services.AddMvc().AddControllersAsServices();
			services.AddApiVersioning(options => { });
			services.AddSignalR();
			services.AddSwaggerDocument();
			foreach (var handler in WebApiWindsorInstaller.Container.Kernel.GetAssignableHandlers(typeof(object)))
			{
				// Open generic definitions are skipped because a factory registration cannot serve
				// an open generic type. Types already in the collection are skipped too, whether
				// the framework calls above added them or an earlier handler did, so each service
				// type is added once.
				foreach (var service in handler.ComponentModel.Services.Where(s => !s.IsGenericTypeDefinition && services.All(d => d.ServiceType != s)))
				{
					// Each resolution goes back to Windsor, so the component's Windsor lifestyle,
					// not "transient", decides whether instances are shared.
					services.AddTransient(service, provider => WebApiWindsorInstaller.Container.Resolve(service));
				}
			}
		}

		public void Configure(
			IApplicationBuilder app,
			IHostingEnvironment env)
		{
			if (EnableSwaggerUI)
			{
				app.UseOpenApi();
				app.UseSwaggerUi();
			}

			// Middleware runs in the order it is added here, so CORS, exception handling and the
			// version header wrap everything after them, including MVC and the hubs.
			app.UseCors("CorsPolicy");
			app.UseMiddleware<ExceptionHandlerMiddleware>();
			app.UseMiddleware<VersionHeaderMiddleware>();

			if (IsServerOnly)
				app.UseMiddleware<ServerOnlyConnectionMiddleware>();

			if (IsURMActive)
			{
				app.UseMiddleware<URMConnectionAuthorisationMiddleware>();
				app.UseAuthentication();
			}

			// Files under /web are served only when neither server-only nor URM mode is active.
			if (!IsServerOnly && !IsURMActive)
			{
				app.UseFileServer(new FileServerOptions
				{
					FileProvider = new PhysicalFileProvider(
						Path.Combine(Directory.GetCurrentDirectory(), "wwwroot")),
					RequestPath = new PathString("/web")
				});
			}

			app.UseMvc();

			// The hub contexts are taken from the built service provider and handed to static
			// holders before the hub routes are mapped.
			var internalHubContext = (IHubContext<InternalCallbackHub>)app
				.ApplicationServices.GetService(typeof(IHubContext<InternalCallbackHub>));
			InternalCallbackHubService.SetHubContext(internalHubContext);

			var hubContext = (IHubContext<CallbackHub>)app.ApplicationServices.GetService(typeof(IHubContext<CallbackHub>));
			CallbackHubService.SetHubContext(hubContext);

			app.UseSignalR(routes => { 
				routes.MapHub<InternalCallbackHub>("/internalcallbacks", options => {});
				routes.MapHub<CallbackHub>("/callbacks", options => {}); 
			});
		}
	}
}
