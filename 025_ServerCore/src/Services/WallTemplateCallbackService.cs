/*
 * Relays template add, delete and update notifications for the wall. Each call notifies the
 * callback hub first, then tells the desktop server client the template's id. Initialise must be
 * called first to resolve the client. Until then every method throws NotInitialisedException. If
 * the hub call throws, the desktop server is not notified.
 */
using System;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Server.Domain.Models.Templates;
using Server.ServiceReference;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Core.Services
{
    [Obsolete]
    public class WallTemplateCallbackService : IWallTemplateCallbackService
    {
        private readonly ICallbackHubService callbackHub;
        private readonly Func<IDesktopServerClient> desktopServerClientFunc;
        private IDesktopServerClient desktopServerClient;

        public WallTemplateCallbackService(ICallbackHubService callbackHub,
                                           Func<IDesktopServerClient> desktopServerClientFunc)
        {
            this.callbackHub = callbackHub;
            this.desktopServerClientFunc = desktopServerClientFunc;
        }

        public void Initialise()
        {
            // Resolved here rather than in the constructor, so the client factory runs only when
            // Initialise is called. The null checks below depend on this.
            desktopServerClient = desktopServerClientFunc();
        }

        public async Task TemplateAddedAsync(Template templateAdded)
        {
            if (desktopServerClient == null)
            {
                throw new NotInitialisedException();
            }

            await callbackHub.TemplateAddedAsync(templateAdded);
            // Only the id goes to the desktop server, not the full template sent to the hub.
            await desktopServerClient.ProcessAddedTemplateAsync(templateAdded.Id);
        }

        public async Task TemplateDeletedAsync(Template templateDeleted)
        {
            if (desktopServerClient == null)
            {
                throw new NotInitialisedException();
            }

            await callbackHub.TemplateDeletedAsync(templateDeleted);
            await desktopServerClient.ProcessDeletedTemplateAsync(templateDeleted.Id);
        }

        public async Task TemplateUpdatedAsync(Template templateUpdated)
        {
            if (desktopServerClient == null)
            {
                throw new NotInitialisedException();
            }

            await callbackHub.TemplateUpdatedAsync(templateUpdated);
            await desktopServerClient.ProcessUpdatedTemplateAsync(templateUpdated.Id);
        }
    }
}
