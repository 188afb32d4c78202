/*
 * Passes one CallbackClientConnectionState value to event handlers. The value is set once in the
 * constructor and cannot change afterwards, because the property has only a getter.
 */
using System;
using Client.ServiceReference.Enums;

namespace Client.ServiceReference.EventArgsModels
{
    public class CallbackClientConnectionStateChangedEventArgs : EventArgs
    {
        public CallbackClientConnectionStateChangedEventArgs(CallbackClientConnectionState callbackClientConnectionState)
        {
            CallbackClientConnectionState = callbackClientConnectionState;
        }

        public CallbackClientConnectionState CallbackClientConnectionState { get; }
    }
}
