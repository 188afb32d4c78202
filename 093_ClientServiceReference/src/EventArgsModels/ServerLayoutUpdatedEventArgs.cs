/*
 * Carries an ILayout to event handlers. The reference is stored as given and cannot be reassigned.
 */
using System;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class ServerLayoutUpdatedEventArgs : EventArgs
    {
        public ServerLayoutUpdatedEventArgs(ILayout layout)
        {
            Layout = layout;
        }

        public ILayout Layout { get; }
    }
}
