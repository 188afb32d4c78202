using Core.Utility;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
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

        public static bool EnableSwaggerUI { get; set; }
        public static bool IsURMActive { get; set; }
        public static bool IsServerOnly { get; set; }
        public static string OEMApplicationTag { get; set; }


        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            if (EnableSwaggerUI)
            {
                app.UseSwagger().UseSwaggerUi3();
            } 

            app.UseCors("CorsPolicy");
         

            app.UseMiddleware<ExceptionHandlingNotificationMiddleware>();

            if (IsServerOnly)
            {
                app.UseMiddleware<ServerOnlyConnectionMiddleware>();
            }

            app.UseMiddleware<VersionHeaderMiddleware>();

            if (IsURMActive)
            {
                app.UseMiddleware<URMConnectionAuthorisationMiddleware>();
                app.UseAuthentication();
            }

            app.UseMvc();

            var hubContext = (IHubContext<CallbackHub>)app.ApplicationServices.GetService(typeof(IHubContext<CallbackHub>));
            CallbackHubService.SetHubContext(hubContext);

            app.UseSignalR(routes =>
            {
                routes.MapHub<CallbackHub>("/callbacks", options => { });
            });
        }
    }
}
