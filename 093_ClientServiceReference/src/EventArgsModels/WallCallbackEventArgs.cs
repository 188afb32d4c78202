/*
 * Carries one Wall domain object to event handlers. It is set once in the constructor.
 */
using System;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class WallCallbackEventArgs : EventArgs
    {
        public WallCallbackEventArgs(Wall wall)
        {
            Wall = wall;
        }

        public Wall Wall { get; }
    }
}
