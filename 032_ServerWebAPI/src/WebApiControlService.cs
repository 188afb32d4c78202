/*
 * Starts and stops the self-hosted Web API. StartAsync first copies the branding tag, the Swagger
 * setting, the URM state and the server-only licence flag into Startup's static properties. It
 * then builds an HttpSys web host that listens on the wall port and, if different, the CLI port.
 * If the host fails to start, a translated error box is shown and the failure is rethrown as
 * AbortApplicationStartupException. StopAsync stops the host only if one was built.
 */
using Shared.Licensing.Interface.Services;
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Threading.Tasks;
using System.Windows;
using Castle.Windsor;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Exceptions;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.Extensions.Logging;
using NLog.Web;
using Server.Core.Interface.Services;
using Shared.Branding.Infrastructure;
using Shared.Licensing.Interface;


namespace Server.WebAPI
{
    public class WebApiControlService : IWebApiControlService
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
       
        private readonly IGlobalConfigService globalConfigService;
        private readonly global::Core.Utility.Interfaces.IMessageBoxWrapper messageBoxWrapper;
        private readonly ISecurityStatusService securityStatusService;
        private readonly IServerIdentityService serverIdentityService;
        private readonly ITranslate translate;
        private readonly ILicensing licensing;
        /// <summary>
        /// This stays null until StartAsync builds the host. StopAsync relies on that.
        /// </summary>
        private IWebHost webHost;
        private IWindsorContainer container;

        public WebApiControlService(
            IBrandingBootstrapper brandingBootstrapper,
            IGlobalConfigService globalConfigService,
            global::Core.Utility.Interfaces.IMessageBoxWrapper messageBoxWrapper,
            ISecurityStatusService securityStatusService,
            IServerIdentityService serverIdentityService,
            ITranslate translate,
            ILicensing licensing)
        {
                       
            this.brandingBootstrapper = brandingBootstrapper;
            this.globalConfigService = globalConfigService;
            this.messageBoxWrapper = messageBoxWrapper;
            this.securityStatusService = securityStatusService;
            this.serverIdentityService = serverIdentityService;
            this.translate = translate;
            this.licensing = licensing;
        }

        public async Task StartAsync()
        {
            container = ServerWebAPIWindsorInstaller.Container;

            // The static settings are assigned before Build, so that Startup's ConfigureServices
            // and Configure see them when the host runs them.
            Startup.OEMApplicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            Startup.EnableSwaggerUI = globalConfigService.GlobalWallConfig.EnableSwaggerUI;
            Startup.IsURMActive = securityStatusService.IsUrmActive;

            Startup.IsServerOnly = licensing.IsServerOnly();

            var builder = CreateWebHostBuilder();
            

            webHost = builder.Build();

            try
            {
                await webHost.StartAsync();
            }
            catch (Exception ex)
            {
                // This compares the exact message text. "Access is denied" becomes "Access is
                // denied (http urlacl entry missing?)"; any other message passes through
                // unchanged.
                var message = ex.Message == "Access is denied" ? ex.Message + " (http urlacl entry missing?)" : ex.Message;
                var error = translate.Element("Server", "0008", "WebAPI service failed to start - {0}", message);
                var caption = translate.Element("Server", "0001", "WallControl 10 Server Error");
                // The modal box is shown before the throw, so the user sees the reason even though
                // startup then aborts.
                messageBoxWrapper.Show(error, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                
                // The original exception is kept as the inner exception.
                throw new AbortApplicationStartupException("WebAPI service failed to start", ex);
            }
        }

        public async Task StopAsync()
        {
            // Calling StopAsync before StartAsync has built a host does nothing.
            if (webHost != null)
            {
                await webHost.StopAsync();
            }
        }

        private IWebHostBuilder CreateWebHostBuilder()
        {
            var urls = new List<string>
            {
                $"http://+:{serverIdentityService.ServerIdentity.WallPort}"
            };

            // The CLI URL is added only when its port differs. With both ports at 8080 there is
            // one URL; with CLI at 8081 there are two.
            if (serverIdentityService.ServerIdentity.CLIPort != serverIdentityService.ServerIdentity.WallPort)
            {
                urls.Add($"http://+:{serverIdentityService.ServerIdentity.CLIPort}");
            }

            return WebHost.CreateDefaultBuilder()
                .UseUrls(urls.ToArray())
                .UseStartup<Startup>()
                .UseHttpSys(options =>
                {
                    // HttpSys offers NTLM and Negotiate (Kerberos or NTLM) Windows authentication.
                    options.Authentication.Schemes =
                        AuthenticationSchemes.NTLM | AuthenticationSchemes.Negotiate;
                    // Anonymous requests are allowed only when URM is inactive. With URM active,
                    // HttpSys challenges requests that carry no Windows credentials.
                    options.Authentication.AllowAnonymous = !securityStatusService.IsUrmActive;
                }
                )
                .ConfigureLogging(logging =>
                {
                    // The default providers are removed so logging goes only through NLog. The
                    // Trace minimum leaves the filtering to NLog's own rules.
                    logging.ClearProviders();
                    logging.SetMinimumLevel(LogLevel.Trace);
                })
                .UseNLog();
        }
    }
}
