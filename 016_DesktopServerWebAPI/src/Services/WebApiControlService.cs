/*
 * Hosts the Web API on HTTP.sys at a fixed port and starts and stops that host. StartAsync copies
 * branding, config, security and licensing values into static Startup properties, then builds the
 * host. Next it opens the firewall port and URL ACL and starts listening. Any failure in those
 * last three steps shows a translated error box and aborts application startup. StopAsync stops
 * the host only if one was built.
 */
using System;

using global::Core.Utility.Exceptions;
using global::Core.Utility.Interfaces;
using DesktopServer.Core.Services;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.WebAPI.Interface.Services;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Shared.Branding.Infrastructure;
using Shared.Licensing.Interface;
using Shared.Licensing.Interface.Services;
using System.Threading.Tasks;
using System.Windows;
using global::Core.Language.Interface.Language;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using NLog.Web;

namespace DesktopServer.WebAPI.Services
{
    public class WebApiControlService : IWebApiControlService
    {
        #region Fields

        /// <summary>
        /// One value is shared by the firewall rule, the URL ACL and the listening URL, so all
        /// three stay in step when it changes.
        /// </summary>
        private const ushort ServerPort = 19821;

        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IFirewallService firewallService;
        private readonly IGlobalConfigRepository globalConfigRepository;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ISecurityStatusService securityStatusService;
        private readonly ITranslate translate;
        private readonly ILicensing licensing;
        /// <summary>
        /// Null until StartAsync builds the host, and StopAsync checks for that.
        /// </summary>
        private IWebHost webHost;

        #endregion

        #region Constructors

        public WebApiControlService(
            IBrandingBootstrapper brandingBootstrapper,
            IFirewallService firewallService,
            IGlobalConfigRepository globalConfigRepository,
            IMessageBoxWrapper messageBoxWrapper,
            ISecurityStatusService securityStatusService,
            ITranslate translate,
            ILicensing licensing)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.firewallService = firewallService;
            this.globalConfigRepository = globalConfigRepository;
            this.messageBoxWrapper = messageBoxWrapper;
            this.securityStatusService = securityStatusService;
            this.translate = translate;
            this.licensing = licensing;
        }

        #endregion

        #region IWebApiControlService Members

        public async Task StartAsync()
        {
            // These static Startup values are set before the host is built.
            Startup.OEMApplicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

            Startup.EnableSwaggerUI = globalConfigRepository.GlobalWallConfig.EnableSwaggerUI;

            Startup.IsURMActive = securityStatusService.IsUrmActive;
            Startup.IsServerOnly = licensing.IsServerOnly();

            IWebHostBuilder webHostBuilder = CreateWebHostBuilder();
            // Building the host sits outside the try, so a build failure propagates without the
            // error box or AbortApplicationStartupException.
            webHost = webHostBuilder.Build();

            try
            {
                // Opens the HTTP port for the LAN before the host starts, so clients can reach it
                // as soon as it listens.
                firewallService.OpenPort(
                  FirewallService.Ports.HTTP, 
                  FirewallService.Location.LAN, 
                  ServerPort, 
                  "", 
                  "", 
                  false, 
                  false);

                firewallService.AddHttpUrlAcl(ServerPort);

                await webHost.StartAsync();
            }
            catch (Exception ex)
            {
                // The translated message embeds the exception text through {0}. The wrapped
                // AbortApplicationStartupException then carries the original exception upward.
                string errorMsg = translate.Element("Server", "0008", "WebAPI service failed to start - {0}", ex.Message);
                string caption = translate.Element("Server", "0001", "WallControl 10 Server Error");
                messageBoxWrapper.Show(errorMsg, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                throw new AbortApplicationStartupException("WebAPI service failed to start", ex);
            }
        }

        public async Task StopAsync()
        {
            // Safe to call before StartAsync or after a failed build, because it does nothing
            // while webHost is null.
            if (webHost != null)
            {
                await webHost.StopAsync();
            }
        }

        private IWebHostBuilder CreateWebHostBuilder()
        {
            // The "+" wildcard binds the port on every host name and address, matching the URL ACL
            // added for that port.
            return WebHost.CreateDefaultBuilder()
                          .UseUrls($"http://+:{ServerPort}")
                          .UseStartup<Startup>()
                          .UseHttpSys(options =>
                          {
                              options.Authentication.Schemes = AuthenticationSchemes.Negotiate | AuthenticationSchemes.NTLM;
                              // Windows Negotiate or NTLM authentication is offered. Anonymous
                              // requests are let through only while URM is inactive, so turning
                              // URM on makes every request authenticate.
                              options.Authentication.AllowAnonymous = !securityStatusService.IsUrmActive;
                          })
                          .ConfigureLogging(logging =>
                          {
                              // The default providers are removed and the minimum level is opened
                              // to Trace, so UseNLog is the only log sink and NLog's own rules
                              // decide what is kept.
                              logging.ClearProviders();
                              logging.SetMinimumLevel(LogLevel.Trace);
                          })
                          .UseNLog();
        }

        #endregion
    }
}
