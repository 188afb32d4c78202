/*
 * Wraps a named system Mutex behind an interface. The mutex is either created in a constructor or
 * opened as an existing one after the parameterless constructor.
 */
using System;
using System.Threading;
using Core.Utility.Interfaces;

namespace Core.Utility
{
    public sealed class MutexWrapper : IMutexWrapper, IDisposable, IMutexWrapperInternal
    {
        private Mutex mutex;

        public MutexWrapper(bool initiallyOwned, string name)
        {
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            mutex = new Mutex(initiallyOwned, name);
        }

        public MutexWrapper(bool initiallyOwned, string name, out bool newMutexCreated)
        {
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            // newMutexCreated is false when a mutex of that name already existed.
            mutex = new Mutex(initiallyOwned, name, out newMutexCreated);
        }

        /// <summary>
        /// This constructor leaves no mutex, so OpenExisting must be called before any wait,
        /// release or dispose, or those calls throw NullReferenceException.
        /// </summary>
        public MutexWrapper()
        {
        }

        public void OpenExisting(string name)
        {
            ValueGuard.ThrowIfNull(name, nameof(name));

            mutex = Mutex.OpenExisting(name);
        }

        public bool WaitOne()
        {
            return mutex.WaitOne();
        }

        public bool WaitOne(int timeout)
        {
            return mutex.WaitOne(timeout);
        }

        public void ReleaseMutex()
        {
            // Only the thread that owns the mutex may release it.
            mutex.ReleaseMutex();
        }

        public void Dispose()
        {
            mutex.Dispose();
        }
    }
}
