/*
 * Event argument types for changes to live sources: a single window added or updated, a window
 * removed by its id string, a desktop disconnected by its id, and a batch change that carries
 * lists of new and old windows with a change type.
 */
using System;
using System.Collections.Generic;
using Core.Utility;
using Server.Domain.Models.Sources;

namespace Server.Provider.Quant.Models
{
    public class LiveQuantSourceAddedEventArgs : EventArgs
    {

        public LiveQuantSourceAddedEventArgs(IQuantSourceWindow quantSourceWindow)
        {
            QuantSourceWindow = quantSourceWindow;
        }

        public IQuantSourceWindow QuantSourceWindow { get; }
    }

    public class LiveQuantSourceRemovedEventArgs : EventArgs
    {

        /// <summary>
        /// Removal carries only the id string, not the window, so handlers must look the window up
        /// by id themselves.
        /// </summary>
        public LiveQuantSourceRemovedEventArgs(string pwIdStr)
        {
            PwIdStr = pwIdStr;
        }

        public string PwIdStr { get; }
    }

    public class LiveQuantSourceUpdatedEventArgs : EventArgs
    {
        public LiveQuantSourceUpdatedEventArgs(IQuantSourceWindow quantSourceWindow)
        {
            QuantSourceWindow = quantSourceWindow;
        }

        public IQuantSourceWindow QuantSourceWindow { get; }
    }

    public class QuantDesktopDisconnectedEventArgs : EventArgs
    {

        public QuantDesktopDisconnectedEventArgs(int desktopId)
        {
            DesktopId = desktopId;
        }

        public int DesktopId { get; }
    }

    public class LiveQuantSourcesChangedEventArgs : EventArgs
    {

        /// <summary>
        /// Both lists default to null, so handlers should expect null rather than an empty list for
        /// a side the change leaves empty; the references are stored as given, not copied.
        /// </summary>
        public LiveQuantSourcesChangedEventArgs(SourceChangeType sourceChangeType, List<IQuantSourceWindow> newQuantSourceWindows = null, List<IQuantSourceWindow> oldQuantSourceWindows = null)
        {
            NewQuantSourceWindows = newQuantSourceWindows;
            OldQuantSourceWindows = oldQuantSourceWindows;
            SourceChangeType = sourceChangeType;
        }

        public List<IQuantSourceWindow> NewQuantSourceWindows { get; }

        public List<IQuantSourceWindow> OldQuantSourceWindows { get; }

        public SourceChangeType SourceChangeType { get; }
    }
}
