/*
 * Delivers one OpenLayoutInfo to event handlers. The value is set once in the constructor and is
 * read-only afterwards.
 */
using System;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class LayoutOpenedEventArgs : EventArgs
    {
        public LayoutOpenedEventArgs(OpenLayoutInfo openLayoutInfo)
        {
            OpenLayoutInfo = openLayoutInfo;
        }

        public OpenLayoutInfo OpenLayoutInfo { get; }
    }
}
