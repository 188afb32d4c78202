/*
 * A disposable mutex: wait on it, with or without a timeout, then release it.
 */
using System;

namespace Core.Utility.Interfaces
{
    public interface IMutexWrapper : IDisposable
    {
        bool WaitOne();

        bool WaitOne(int timeout);

        void ReleaseMutex();
    }
}
