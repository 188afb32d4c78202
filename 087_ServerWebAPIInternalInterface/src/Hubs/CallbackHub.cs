/*
 * SignalR hub that tells each newly connected client its own connection id and reports every
 * connect and disconnect to the shared connected-client service, which tracks who is connected.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;

namespace Server.WebAPI.InternalInterface.Hubs
{
    public class CallbackHub : Hub, ICallbackHub
    {
        private readonly ICallbackHubConnectedClientService callbackHubConnectedClientService;

        public CallbackHub(ICallbackHubConnectedClientService callbackHubConnectedClientService)
        {
            this.callbackHubConnectedClientService = callbackHubConnectedClientService;
        }

        public override async Task OnConnectedAsync()
        {
            await base.OnConnectedAsync();

            // The caller receives its own connection id through the "connected" method before the
            // service records it or raises ClientConnected.
            await Clients.Caller.SendAsync("connected", Context.ConnectionId);

            callbackHubConnectedClientService.OnClientConnected(Context);
        }

        public override async Task OnDisconnectedAsync(System.Exception exception)
        {
            callbackHubConnectedClientService.OnClientDisconnected(Context);

            await base.OnDisconnectedAsync(exception);
        }
    }
}
