/*
 * Builds a Quant source window from either a new-source or an update-source message.
 */
using Server.Domain.Models.Sources;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.Services
{
    public interface IQuantSourceWindowConverter
    {
        IQuantSourceWindow ConvertMsgWcNewSourceWindowToQuantSourceWindow(MsgWcNewSourceWindow msg);

        IQuantSourceWindow ConvertMsgWcUpdateSourceWindowToQuantSourceWindow(MsgWcUpdateSourceWindow msg);
    }
}
