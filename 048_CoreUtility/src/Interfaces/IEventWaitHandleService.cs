/*
 * Creates auto-reset or manual-reset wait handles, unnamed or named, opens an existing one by
 * unique name, and closes a given handle. Every create overload has initialState defaulting to
 * false, which means not signalled.
 */
using Core.Utility.Abstractions;

namespace Core.Utility.Interfaces
{
    public interface IEventWaitHandleService
    {
        IEventWaitHandleWrapper CreateAutoResetEvent(bool initialState = false);
        IEventWaitHandleWrapper CreateAutoResetEvent(string name, bool initialState = false);
        IEventWaitHandleWrapper CreateManualResetEvent(string name, bool initialState = false);
        IEventWaitHandleWrapper CreateManualResetEvent(bool initialState = false);
        IEventWaitHandleWrapper OpenExistingEvent(string uniqueName);
        /// <summary>
        /// Takes back a wrapper obtained from the create or open calls above.
        /// </summary>
        void CloseEvent(IEventWaitHandleWrapper waitHandle);
    }
}
