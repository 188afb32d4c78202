/*
 * Starts the collaboration web socket server when the identity has a collaboration port and the
 * licence dongle is not F18. StartWebSocketServer copies the wall name and ID from the identity
 * service and passes them to instanceSetup.Init. It then starts the tick system, gives the socket
 * server to QuantSourceLauncher and calls InitStart, and only after that checks for an OEM name.
 * Each failure shows a translated error box and throws AbortApplicationStartupException to stop
 * startup.
 */
using System;
using System.Net.Sockets;
using System.ServiceModel;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.Core.Interface.Services;
using Server.Service.WebSocketServer;
using Server.Service.WebSocketServer.Core;
using Shared.Branding.Infrastructure;
using Shared.Licensing.Interface;

namespace Server.Core.Services
{
    internal class QuantWebSocketService : IQuantWebSocketService
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IServerIdentityService serverIdentityService;
        private readonly ISocketMessageProcessor socketMessageProcessor;
        private readonly ISocketServer socketServer;
        private readonly global::Core.Language.Interface.Language.ITranslate translate;
        private readonly IInstanceSetup instanceSetup;
        private readonly ILicensing licensing;
        /// <summary>
        /// Set in StartWebSocketServer just before InitialiseQuantSocketServer reads them; they are
        /// null if that helper runs first.
        /// </summary>
        private string wallName;
        private string wallId;

        public QuantWebSocketService(IBrandingBootstrapper brandingBootstrapper, IMessageBoxWrapper messageBoxWrapper, IServerIdentityService serverIdentityService, ISocketMessageProcessor socketMessageProcessor, ISocketServer socketServer, global::Core.Language.Interface.Language.ITranslate translate, IInstanceSetup instanceSetup, ILicensing licensing)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.messageBoxWrapper = messageBoxWrapper;
            this.serverIdentityService = serverIdentityService;
            this.socketMessageProcessor = socketMessageProcessor;
            this.socketServer = socketServer;
            this.translate = translate;
            this.instanceSetup = instanceSetup;
            this.licensing = licensing;
        }

        public void StartWebSocketServer()
        {
            // The two helpers repeat this test, so each one also does nothing when called while
            // the server is disabled.
            if (!IsQuantEnabled())
                return;

            wallName = serverIdentityService.ServerIdentity.WallName;
            // WallId is turned into Guid's default hyphenated text form for instanceSetup.
            wallId = serverIdentityService.ServerIdentity.WallId.ToString();

            InitialiseQuantSocketServer();

            // If the OEM name is missing, the socket server has already been started when startup
            // aborts.
            StartQuantSocketServer(socketServer);

            try
            {
                var oemName = ReadOemName();
                if (oemName == null)
                {
                    var message = translate.Element("Server", "0009",
                        "WCF service failed to start due to missing OEM name");
                    var caption = translate.Element("Server", "0001",
                        "WallControl 10 Server Error");
                    messageBoxWrapper.Show(message, caption, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Hand);
                    throw new AbortApplicationStartupException("WCF service failed to start due to missing OEM name");
                }
            }
            catch (AddressAlreadyInUseException e)
            {
                // AddressAlreadyInUseException is a kind of CommunicationException, so it is
                // caught first; both handlers log, show the same translated message with the
                // exception text, and abort.
                NativeDiagnostics.Exception(e, "StartWebSocketServer");
                var message = translate.Element("Server", "0008", "WCF service failed to start - {0}", e.Message);
                var caption = translate.Element("Server", "0001", "WallControl 10 Server Error");
                messageBoxWrapper.Show(message, caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                throw new AbortApplicationStartupException("WCF service failed to start", e);
            }
            catch (CommunicationException e)
            {
                NativeDiagnostics.Exception(e, "StartWebSocketServer");
                var message = translate.Element("Server", "0008", "WCF service failed to start - {0}", e.Message);
                var caption = translate.Element("Server", "0001", "WallControl 10 Server Error");
                messageBoxWrapper.Show(message, caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                throw new AbortApplicationStartupException("WCF service failed to start", e);
            }
        }

        private string ReadOemName()
        {
            // Returns null when OEM_NAME is absent, which the caller turns into an abort.
            if (brandingBootstrapper.OEMStrings.ContainsKey("OEM_NAME"))
            {
                return brandingBootstrapper.OEMStrings["OEM_NAME"];
            }

            return null;
        }

        private void InitialiseQuantSocketServer()
        {
            if (IsQuantEnabled())
            {
                instanceSetup.Init(wallName, wallId);
            }
        }

        private void StartQuantSocketServer(ISocketServer socketServer)
        {
            if (IsQuantEnabled())
            {
                // The tick system is started before the launcher gets the socket server and before
                // InitStart.
                TickSystem.StartTick(MTimer.UpdateTimers, delegate { });

                // QuantSourceLauncher is static, so this socket server is held process-wide; it is
                // assigned before Init is called.
                QuantSourceLauncher.SocketServer = socketServer;
                QuantSourceLauncher.Init();

                try
                {
                    // Only SocketException is handled here: it becomes an error box with its
                    // message, followed by an abort. Other exceptions reach the caller.
                    socketServer.InitStart();
                }
                catch (SocketException ex)
                {
                    NativeDiagnostics.Exception(ex, "StartQuantSocketServer");
                    var caption = translate.Element("Server", "0001", "WallControl 10 Server Error");
                    messageBoxWrapper.Show($"Unable to start Web Socket Server - {ex.Message}", caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    throw new AbortApplicationStartupException($"Unable to start Web Socket Server - {ex.Message}", ex);
                }
            }
        }

        private bool IsQuantEnabled()
        {
            // Example: port 0 disables the server whatever the dongle, while a positive port with
            // a non-F18 dongle enables it.
            return serverIdentityService.ServerIdentity.CollaborationPort > 0 && licensing.GetDongleType() != DongleType.F18;
        }
    }
}
