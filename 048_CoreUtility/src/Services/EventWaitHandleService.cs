/*
 * Creates and opens events wrapped as IEventWaitHandleWrapper. Unnamed events are always created
 * new. Named requests first try to open an existing system event of that name and create one only
 * when none exists, so a named create may return an event whose reset mode and state were set by
 * its first creator. Opening by name alone never creates and returns null when the event is
 * absent.
 */
using System.Threading;
using Core.Utility.Abstractions;
using Core.Utility.Interfaces;

namespace Core.Utility.Services
{
    public class EventWaitHandleService : IEventWaitHandleService
    {
        #region Public Methods

        public IEventWaitHandleWrapper CreateAutoResetEvent(bool initialState = false)
        {
            return EventFactory(mode: EventResetMode.AutoReset, initialState: initialState);
        }

        public IEventWaitHandleWrapper CreateAutoResetEvent(string name, bool initialState = false)
        {
            return EventFactory(name: name, mode: EventResetMode.AutoReset, initialState: initialState);
        }

        public IEventWaitHandleWrapper CreateManualResetEvent(string name, bool initialState = false)
        {
            return EventFactory(name: name, mode: EventResetMode.ManualReset, initialState: initialState);
        }

        public IEventWaitHandleWrapper CreateManualResetEvent(bool initialState = false)
        {
            return EventFactory(mode: EventResetMode.ManualReset, initialState: initialState);
        }

        public IEventWaitHandleWrapper OpenExistingEvent(string name)
        {
            return EventFactory(name);
        }

        /// <summary>
        /// Ignores null; otherwise closes and then disposes the wrapper, which must not be used
        /// afterwards.
        /// </summary>
        public void CloseEvent(IEventWaitHandleWrapper waitHandle)
        {
            if (waitHandle == null)
            {
                return;
            }

            waitHandle.Close();
            waitHandle.Dispose();
        }

        /// <summary>
        /// The name must not be blank. When TryOpenExisting succeeds, mode and initialState are
        /// ignored. For example, CreateManualResetEvent("x") while an auto-reset "x" exists returns
        /// that auto-reset event. With a null mode and no existing event, the result is null.
        /// </summary>
        private IEventWaitHandleWrapper EventFactory(string name, EventResetMode? mode = null, bool initialState = false)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, nameof(name));

            IEventWaitHandleWrapper eventWaitHandle = null;

            if (!EventWaitHandle.TryOpenExisting(name, out EventWaitHandle handle))
            {
                if (mode != null)
                {
                    eventWaitHandle = new EventWaitHandleWrapper(initialState, mode.Value, name);
                }
            }
            else
            {
                eventWaitHandle = new EventWaitHandleWrapper(name, handle);
            }

            return eventWaitHandle;
        }

        /// <summary>
        /// Returns null only for a null mode. Every public caller passes a mode, so those callers
        /// always get a new unnamed event.
        /// </summary>
        private IEventWaitHandleWrapper EventFactory(EventResetMode? mode = null, bool initialState = false)
        {
            IEventWaitHandleWrapper eventWaitHandle = null;

            if (mode != null)
            {
                eventWaitHandle = new EventWaitHandleWrapper(initialState, mode.Value);
            }

            return eventWaitHandle;
        }

        #endregion
    }
}
