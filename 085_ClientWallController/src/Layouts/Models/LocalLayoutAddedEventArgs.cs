/*
 * Event payload carrying one layout file, with its XML already read, that has just appeared on
 * disk.
 */
using System;

namespace Client.WallController.Layouts.Models
{
    public class LocalLayoutAddedEventArgs : EventArgs
    {
        public LocalLayoutAddedEventArgs(ILocalLayoutFile localLayoutFile)
        {
            LocalLayoutFile = localLayoutFile;
        }

        public ILocalLayoutFile LocalLayoutFile { get; }
    }
}
