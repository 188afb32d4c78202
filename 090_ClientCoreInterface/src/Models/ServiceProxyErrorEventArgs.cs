/*
 * Immutable event arguments that pair a disconnection reason with a message, both set once in the
 * constructor.
 */
namespace Client.Core.Interface.Models
{
    using System;

    using Client.Core.Interface.Enums;

    public class ServiceProxyErrorEventArgs : EventArgs
    {
        public ServiceProxyErrorEventArgs(DisconnectionReason disconnectionReason, string message)
        {
            this.DisconnectionReason = disconnectionReason;
            this.Message = message;
        }

        public string Message { get; }

        public DisconnectionReason DisconnectionReason { get; }
    }
}
