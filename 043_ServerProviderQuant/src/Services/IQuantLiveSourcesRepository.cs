/*
 * Read side of live Quant source windows: the current windows as an enumerable, plus events for a
 * window added, removed or updated and for a desktop disconnecting.
 */
using System;
using System.Collections.Generic;
using Server.Domain.Models.Sources;
using Server.Provider.Quant.Models;

namespace Server.Provider.Quant.Services
{
    public interface IQuantLiveSourcesRepository
    {
        IEnumerable<IQuantSourceWindow> LiveQuantSourceWindows { get; }
        event EventHandler<LiveQuantSourceAddedEventArgs> LiveQuantSourceAdded;
        event EventHandler<LiveQuantSourceRemovedEventArgs> LiveQuantSourceRemoved;
        event EventHandler<LiveQuantSourceUpdatedEventArgs> LiveQuantSourceUpdated;
        event EventHandler<QuantDesktopDisconnectedEventArgs> QuantDesktopDisconnected;
    }
}
