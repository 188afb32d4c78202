/*
 * Adapts the update-operation interface to the connection tracker. UpdateAllClients asks the
 * tracker to resend the current RGB source list to every desktop it holds, so its effect depends
 * on which desktops are still listed.
 */
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.WebSocketInterface.Factories;
using Server.Service.WallController.WebSocketInterface.Services;

namespace Server.Service.WallController.WebSocketInterface.Operations
{
    internal class QuantClientsUpdateOperation : IQuantClientsUpdateOperation
    {
        private readonly IQuantConnectionTracker quantConnectionTracker;
        public QuantClientsUpdateOperation(IQuantConnectionTracker quantConnectionTracker)
        {          
            this.quantConnectionTracker = quantConnectionTracker;
        }

        public void UpdateAllClients()
        {
            quantConnectionTracker.UpdateDesktops();
        }
    }
}
