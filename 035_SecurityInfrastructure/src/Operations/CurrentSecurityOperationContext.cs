using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SecurityInfrastructure.Service;

namespace SecurityInfrastructure.Operations
{
    /// <summary>
    /// Proxy object for retrieving information from the OperationContext owned by the WCF infrastructure.
    /// </summary>
    public class CurrentSecurityOperationContext : ICurrentSecurityOperationContext
    {
        /// <summary>
        /// Returns the callback channel for the client connection that initiated the current message (operation context).
        /// </summary>
        /// <returns>Callback channel for current operation context.</returns>
        public ISecurityServiceCallbacks GetCurrentCallbackChannel()
        {
            return OperationContext.Current?.GetCallbackChannel<ISecurityServiceCallbacks>();
        }

        /// <summary>
        /// Returns the endpoint uri for the current service endpoint.
        /// </summary>
        /// <returns>The service endpoint uri.</returns>
        public Uri GetEndpointUri()
        {
            return OperationContext.Current?.EndpointDispatcher.EndpointAddress.Uri;
        }

        /// <summary>
        /// Returns the incoming message headers for the current operation context.
        /// </summary>
        /// <returns>Incoming message headers for the current operation context.</returns>
        public MessageHeaders GetIncomingMessageHeaders()
        {
            return OperationContext.Current?.IncomingMessageHeaders;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the current communication state of the message channel.
        /// </summary>
        /// <returns>State of message communication channel.</returns>
        public CommunicationState GetCurrentChannelState()
        {
            if (OperationContext.Current != null)
            {
                return OperationContext.Current.Channel.State;
            }

            return CommunicationState.Closed;
        }

        /// <summary>
        /// Sets the closing event to the supplied closeEvent.
        /// </summary>
        /// <param name="closeEvent">Reference to closeEvent to be executed.</param>
        public void SetCurrentChannelCloseEvent(EventHandler closeEvent)
        {
            if (OperationContext.Current != null)
            {
                OperationContext.Current.Channel.Closing += closeEvent;
            }
        }
    }
}
