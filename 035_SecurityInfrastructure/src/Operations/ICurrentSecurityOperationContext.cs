/*
 * Abstracts the current WCF operation: its callback channel, endpoint URI, incoming message
 * headers, channel state, and a handler for channel close.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SecurityInfrastructure.Service;
namespace SecurityInfrastructure.Operations
{
    public interface ICurrentSecurityOperationContext
    {
        ISecurityServiceCallbacks GetCurrentCallbackChannel();
        Uri GetEndpointUri();
        MessageHeaders GetIncomingMessageHeaders();
        CommunicationState GetCurrentChannelState();
        void SetCurrentChannelCloseEvent(EventHandler closeEvent);
    }
}
