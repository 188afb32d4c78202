/*
 * Keeps the list of wall desktops reported as connected and pushes each one this machine's RGB
 * source list. A connect message adds a desktop and immediately sends it the sources, and a
 * disconnect message removes it. UpdateDesktops resends to every listed desktop, and a lost socket
 * connection empties the list. Every send rebuilds the list from the source-definition repository,
 * sorts it by name and sends one message per desktop through the socket server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.Domain.Models;
using Server.Domain.Models.Sources.Definitions;
using Server.Service.WebSocketServer.Core;
using Shared.Sources.Interfaces;
using WallControlMessaging.Messages;
using WallControlMessaging.Models;

namespace Server.Service.WallController.WebSocketInterface.Services
{
    internal interface IQuantConnectionTracker
    {
        void AddDesktop(QuantDesktopClient quantDesktop);
        void RemoveDesktop(QuantDesktopClient quantDesktop);
        void UpdateDesktops();
    }

    internal class QuantConnectionTracker : IQuantConnectionTracker
    {
        private readonly IEnvironmentWrapper environmentWrapper;
        private readonly ISocketServer socketServer;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        /// <summary>
        /// Shared by the three public methods and the lost-connection handler; AddDesktop checks
        /// before adding, so each desktop appears at most once under default equality.
        /// </summary>
        private readonly List<QuantDesktopClient> connectedQuantDesktops = new List<QuantDesktopClient>();

        public QuantConnectionTracker(
            IEnvironmentWrapper environmentWrapper,
            ISocketServer socketServer,
            ISourceDefinitionRepository sourceDefinitionRepository)
        {
            this.environmentWrapper = environmentWrapper;
            this.socketServer = socketServer;
            this.sourceDefinitionRepository = sourceDefinitionRepository;

            // Ties the list to the socket connection: after the server reports a lost connection,
            // a desktop must send a new connect message to be tracked again.
            socketServer.OnLostConnection += SocketServerOnOnLostConnection;
        }
       
        public void AddDesktop(QuantDesktopClient quantDesktop)
        {
            ValueGuard.ThrowIfNull(quantDesktop, nameof(quantDesktop));

            NativeDiagnostics.Log(
                $"QuantConnectionTracker: DesktopId {quantDesktop.QuantDesktopId} (UPN: {quantDesktop.UserPrincipalName}) connected, sending source list");

            // A repeated connect for an already tracked desktop is not added twice, but it still
            // falls through and has the source list resent.
            if (!connectedQuantDesktops.Contains(quantDesktop))
            {
                connectedQuantDesktops.Add(quantDesktop);
            }

            var rgbSourceList = GetSourcesForDesktop(quantDesktop);
            SendSourcesListToDesktop(rgbSourceList, quantDesktop);
        }

        public void RemoveDesktop(QuantDesktopClient quantDesktop)
        {
            ValueGuard.ThrowIfNull(quantDesktop, nameof(quantDesktop));

            NativeDiagnostics.Log(
                $"QuantConnectionTracker: DesktopId {quantDesktop.QuantDesktopId} (UPN: {quantDesktop.UserPrincipalName}) disconnected");

            // No-op when the desktop is not listed, e.g. after a lost connection has already
            // cleared the list.
            connectedQuantDesktops.Remove(quantDesktop);
        }

        public void UpdateDesktops()
        {
            NativeDiagnostics.Log($"QuantConnectionTracker: updating source list for all desktops");

            // Each listed desktop gets its own message; with an empty list only the log line above
            // is written.
            foreach (var quantDesktop in connectedQuantDesktops)
            {
                NativeDiagnostics.Log(
                    $"QuantConnectionTracker: DesktopId {quantDesktop.QuantDesktopId} (UPN: {quantDesktop.UserPrincipalName}), sending updated source list");

                var rgbSourceList = GetSourcesForDesktop(quantDesktop);
                SendSourcesListToDesktop(rgbSourceList, quantDesktop);
            }
        }

        private void SendSourcesListToDesktop(IEnumerable<IRgbSourceDefinition> sources, QuantDesktopClient quantDesktop)
        {
            // Each source becomes an entry whose id is its RGB input number as text and whose
            // label carries the machine name. For example, input 3 named Camera on machine WALL01
            // gives id "3" and label "WALL01 - Camera". Entries are ordered by source name.
            var appListMessage = new MsgWcSetAppsInDesktop()
            {
                DesktopId = quantDesktop.QuantDesktopId,
                WcSourceList = (from source in sources
                        orderby source.Name 
                        select new WallControlSource(
                            source.RgbInput.InputNumber.ToString(),
                            $"{environmentWrapper.MachineName} - {source.Name}"))
                    .ToList(),
            };

            // A failed send is only logged; the desktop stays tracked and gets the list again on
            // the next update or connect.
            if (!socketServer.TrySend(appListMessage))
            {
                NativeDiagnostics.Log(
                    $"QuantConnectionTracker: Failed to send MsgWcSetAppsInDesktop message via SocketServer");

            }
        }

        private List<IRgbSourceDefinition> GetSourcesForDesktop(QuantDesktopClient quantDesktop)
        {
            try
            {
                // Returns every RGB source definition in the repository, the same for each
                // desktop; OfType drops definitions of any other kind.
                return sourceDefinitionRepository.SourceDefinitions.OfType<IRgbSourceDefinition>().ToList();
            }
            catch (Exception ex)
            {
                // Any repository failure is logged and turned into an empty list, so the desktop
                // is still sent a message, just with no sources.
                NativeDiagnostics.Exception(ex, nameof(GetSourcesForDesktop));
                return new List<IRgbSourceDefinition>();
            }

        }

        private void SocketServerOnOnLostConnection(object sender, EventArgs eventArgs)
        {
            NativeDiagnostics.Log("QuantConnectionTracker: Lost websocket connection to Quant Wall Server - clearing all connected desktops");
            connectedQuantDesktops.Clear();
        }
    }
}
