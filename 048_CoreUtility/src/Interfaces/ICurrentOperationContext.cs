/*
 * Exposes the current WCF operation context: the callback channel typed as T, the endpoint URI,
 * incoming message headers, channel state, and a way to attach a handler to the channel's close
 * event.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Core.Utility.Interfaces
{
    /// <summary>
    /// T is covariant (out) and limited to reference types, so a context for a derived callback
    /// type can be used where a base callback type is expected.
    /// </summary>
    public interface ICurrentOperationContext<out T> where T : class
    {
        T GetCurrentCallbackChannel();

        Uri GetEndpointUri();

        OperationContext GetCurrentOperationContext();

        MessageHeaders GetIncomingMessageHeaders();

        CommunicationState GetCurrentChannelState();

        void SetCurrentChannelCloseEvent(EventHandler closeEvent);
    }
}
