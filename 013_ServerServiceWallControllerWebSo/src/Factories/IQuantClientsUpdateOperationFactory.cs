/*
 * Declares a factory for the operation that resends source lists to tracked desktops.
 */
using Server.Provider.Utility.Interfaces;

namespace Server.Service.WallController.WebSocketInterface.Factories
{
    public interface IQuantClientsUpdateOperationFactory
    {
        IQuantClientsUpdateOperation Create();
    }
}
