/*
 * Keeps an in-memory list of the source windows that incoming messages report as live, keyed by
 * PwIdStr, and raises an event for each change. New-source messages are converted and added unless
 * the PwIdStr is already present. Delete and update messages act only on an entry that already
 * exists. A desktop-disconnected message drops every window whose ScDId matches the DesktopId.
 * When the socket server reports a lost connection, a removal event is raised for each entry and
 * the list is emptied, so the list and its subscribers start again from nothing.
 */
namespace Server.Provider.Quant.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::Core.Utility;

    using Server.Domain.Models.Sources;
    using Server.Provider.Quant.Models;
    using Server.Service.WebSocketServer.Core;

    using WallControlMessaging.Messages;

    public class QuantLiveSourcesRepository : IQuantLiveSourcesRepository, IQuantRepositoryMessageProcessor
    {
        private readonly IQuantSourceWindowConverter quantSourceWindowConverter;

        /// <summary>
        /// The single shared store. PwIdStr stays unique within it because
        /// ProcessQuantNewSourceMessage skips ids it already holds, and the other handlers look
        /// entries up by that id.
        /// </summary>
        private readonly List<IQuantSourceWindow> liveQuantSourceWindows = new List<IQuantSourceWindow>();

        public QuantLiveSourcesRepository(
            IQuantSourceWindowConverter quantSourceWindowConverter,
            ISocketServerConnectionStatus socketServerConnectionStatus)
        {
            this.quantSourceWindowConverter = quantSourceWindowConverter;

            socketServerConnectionStatus.OnLostConnection += this.SocketServerOnOnLostConnection;
        }

        public event EventHandler<LiveQuantSourceAddedEventArgs> LiveQuantSourceAdded;

        public event EventHandler<LiveQuantSourceRemovedEventArgs> LiveQuantSourceRemoved;

        public event EventHandler<LiveQuantSourceUpdatedEventArgs> LiveQuantSourceUpdated;

        public event EventHandler<QuantDesktopDisconnectedEventArgs> QuantDesktopDisconnected;

        /// <summary>
        /// Returns the backing list itself rather than a copy, so callers see later additions and
        /// removals.
        /// </summary>
        public IEnumerable<IQuantSourceWindow> LiveQuantSourceWindows => this.liveQuantSourceWindows;

        public void ProcessQuantNewSourceMessage(MsgWcNewSourceWindow message)
        {
            ValueGuard.ThrowIfNull(message, nameof(message));
            // A repeated new-source message for a known PwIdStr is dropped silently and raises no
            // event.
            if (this.liveQuantSourceWindows.Any(q => q.PwIdStr == message.PwIdStr))
            {
                return;
            }

            var quantSourceWindow = this.quantSourceWindowConverter.ConvertMsgWcNewSourceWindowToQuantSourceWindow(message);
            this.liveQuantSourceWindows.Add(quantSourceWindow);
            this.LiveQuantSourceAdded?.Invoke(this, new LiveQuantSourceAddedEventArgs(quantSourceWindow));
        }

        public void ProcessQuantDeleteSourceMessage(MsgWcDeleteSourceWindow message)
        {
            ValueGuard.ThrowIfNull(message, nameof(message));
            var sourceToRemove = this.liveQuantSourceWindows.FirstOrDefault(x => x.PwIdStr == message.PwIdStr);
            // A delete for an unknown PwIdStr is ignored and raises no event.
            if (sourceToRemove == null)
            {
                return;
            }

            this.liveQuantSourceWindows.Remove(sourceToRemove);
            this.LiveQuantSourceRemoved?.Invoke(this, new LiveQuantSourceRemovedEventArgs(message.PwIdStr));
        }

        public void ProcessQuantUpdateSourceMessage(MsgWcUpdateSourceWindow message)
        {
            ValueGuard.ThrowIfNull(message, nameof(message));
            var quantSourceWindow = this.liveQuantSourceWindows.FirstOrDefault(x => x.PwIdStr == message.PwIdStr);
            if (quantSourceWindow == null)
            {
                return;
            }

            // The stored entry keeps its identity: a fresh window is converted from the message
            // and its values are applied through Update. The event then carries the newly
            // converted object, not the stored one.
            var updatedQuantSourceWindow = this.quantSourceWindowConverter.ConvertMsgWcUpdateSourceWindowToQuantSourceWindow(message);
            quantSourceWindow.Update(updatedQuantSourceWindow);

            this.LiveQuantSourceUpdated?.Invoke(this, new LiveQuantSourceUpdatedEventArgs(updatedQuantSourceWindow));
        }

        public void ProcessQuantDesktopDisconnectedMessage(MsgWcDesktopDisconnected message)
        {
            ValueGuard.ThrowIfNull(message, nameof(message));

            // Matches are copied with ToList before RemoveAll. One event is raised for the whole
            // desktop, not one per removed window.
            var sourcesToRemove = this.liveQuantSourceWindows.Where(q => q.ScDId == message.DesktopId).ToList();
            if (!sourcesToRemove.Any())
            {
                return;
            }

            this.liveQuantSourceWindows.RemoveAll(q => sourcesToRemove.Contains(q));
            this.QuantDesktopDisconnected?.Invoke(this, new QuantDesktopDisconnectedEventArgs(message.DesktopId));
        }

        private void SocketServerOnOnLostConnection(object sender, EventArgs e)
        {
            // A removal event is raised per window first, while the entries still exist. Clear
            // comes after the loop because changing a List during foreach would throw.
            foreach (var quantSourceWindow in this.liveQuantSourceWindows)
            {
                this.LiveQuantSourceRemoved?.Invoke(this, new LiveQuantSourceRemovedEventArgs(quantSourceWindow.PwIdStr));
            }

            this.liveQuantSourceWindows.Clear();
        }
    }
}
